// Stands in for the version-control server: item data commands (fetch, folder listing, update, delete, lock, history).
using System;
using System.Collections.Generic;
using System.Linq;

namespace VtsServer
{
    internal sealed partial class Session
    {
        internal const int ItemData = 0x80000;

        internal static List<PropDef> PropsById(TypeDef t, IEnumerable<int> pids) =>
            pids.Select(pid => t.Props.FirstOrDefault(p => p.ID == pid)).Where(p => p != null).ToList();

        internal void UpdateItem(Request q, Reply r, bool task)
        {
            var s = this;
            {
                var t = Catalog.ByClassID(q.Target) ?? throw new VtsError("CStProjectManagerException", 51, "no class " + q.Target);
                int mode = q.Int();
                if (task && mode == 102) throw new VtsError("CStServerException", 3, "work records are not supported");
                int itemId = q.Int();
                int folderId = q.Int();
                var props = ReadProps(q, t);
                string reason = q.Str();
                q.Double();
                if (!task) q.Int();
                ItemRec item;
                if (itemId <= 0)
                {
                    var folder = s.Store.Item(folderId);
                    s.CheckRight(folder.ViewID, Rights.AddItem, folder);
                    string numberProp = t.Name == "ChangeRequest" ? "ChangeNumber" : t.Name == "Task" ? "StTaskNumber" : t.Name == "Topic" ? "TopicNumber" : null;
                    if (numberProp != null) props[numberProp] = s.Store.Items.Count(i => i.Type == t) + 1;
                    if (t.Name == "ChangeRequest")
                    {
                        if (!props.ContainsKey("EnteredBy")) props["EnteredBy"] = s.User.ID;
                        if (!props.ContainsKey("EnteredOn")) props["EnteredOn"] = Ole.Now();
                    }
                    props["Comment"] = reason ?? "";
                    item = s.Store.NewItem(t, folder.ViewID, folderId, props, s.User.ID);
                }
                else
                {
                    item = s.Store.Item(itemId);
                    s.CheckRight(item.ViewID, Rights.ModifyItem, s.Store.ItemOrNull(item.ParentFolderID));
                    if (item.LockerID != -1 && item.LockerID != s.User.ID)
                        throw new VtsError("CStProjectManagerException", 70, "the item is locked by another user");
                    var rev = new RevRec { Content = item.Tip.Content };
                    foreach (var kv in item.Tip.Props) rev.Props[kv.Key] = kv.Value;
                    foreach (var kv in props) rev.Props[kv.Key] = kv.Value;
                    rev.Props["Comment"] = reason ?? "";
                    s.Store.Stamp(item, rev, s.User.ID);
                    item.Revs.Add(rev);
                }
                r.Int(item.ItemID);
                r.Double(Ole.Now());
                s.WriteItem(r, item);
            }
        }


        private static void RegisterItemCommands()
        {
            // PROJ_CMD_GET_ITEM: the requested properties of the given items (target: class id).
            On(ItemData, 2003, (s, q, r) =>
            {
                var t = Catalog.ByClassID(q.Target) ?? throw new VtsError("CStProjectManagerException", 51, "no class " + q.Target);
                var pids = q.IntArray();
                q.Int();
                q.Double();
                var ids = q.IntArray();
                q.Double();
                var props = PropsById(t, pids);
                r.IntArray(props.Select(p => p.ID).ToList());
                r.Double(Ole.Now());
                var objs = new List<KeyValuePair<int, Dictionary<string, object>>>();
                foreach (int id in ids)
                {
                    var it = s.Store.ItemOrNull(id);
                    var rev = it == null || it.Deleted ? null : s.SessionRevision(q, it);
                    if (rev != null) objs.Add(new KeyValuePair<int, Dictionary<string, object>>(id, s.ItemProps(it, rev)));
                }
                Matrix.Write(r, t, objs, props);
            });
            // PROJ_CMD_GET_ITEMS_VERSIONS: given revisions of given items, the requested properties.
            On(ItemData, 5001, (s, q, r) =>
            {
                var t = Catalog.ByClassID(q.Target) ?? throw new VtsError("CStProjectManagerException", 51, "no class " + q.Target);
                var ids = q.IntArray();
                int n = q.Int();
                var versions = new List<KeyValuePair<int, int>>();
                for (int i = 0; i < n; i++) versions.Add(new KeyValuePair<int, int>(q.Int(), q.Int()));
                var props = PropsById(t, q.IntArray());
                r.IntArray(props.Select(p => p.ID).ToList());
                r.Int(ids.Length);
                for (int i = 0; i < ids.Length; i++)
                {
                    var item = s.Store.Item(ids[i]);
                    int revNo = versions[i].Value;
                    var rev = revNo >= 0 && revNo < item.Revs.Count ? item.Revs[revNo] : item.Tip;
                    var vals = s.ItemProps(item, rev);
                    r.Int(ids[i]).Int(versions[i].Key).Int(revNo);
                    r.Int(props.Count);
                    foreach (var p in props)
                    {
                        var v = Matrix.Coerce(p, vals.TryGetValue(p.Name, out var x) ? x : null);
                        if (v == null) r.Int(0);
                        else Catalog.WriteVariant(r, Catalog.VariantType(p.TypeCode), v);
                    }
                }
            });
            // PROJ_CMD_UPDATE_ITEM: a new item (id 0) or a new revision of one (target: class id).
            On(ItemData, 2004, (s, q, r) => s.UpdateItem(q, r, false));
            // TASK_CMD_UPDATE_WORKREC: a task's update (work records are not kept).
            On(0, 10404, (s, q, r) => s.UpdateItem(q, r, true));
            // PROJ_CMD_GET_ITEM_VMIDS: for each folder, the ids of its items of the target class.
            On(ItemData, 2013, (s, q, r) =>
            {
                var t = Catalog.ByClassID(q.Target) ?? throw new VtsError("CStProjectManagerException", 51, "no class " + q.Target);
                var folders = q.IntArray();
                r.Int(folders.Length);
                foreach (int f in folders)
                {
                    var ids = s.Store.Children(f, t.Name).Where(i => s.SessionRevision(q, i) != null).Select(i => i.ItemID).ToList();
                    r.Int(f);
                    r.IntArray(ids);
                }
            });
        }
    }
}
