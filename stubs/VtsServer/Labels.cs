// Stands in for the version-control server: labels (view and revision labels and the revisions they hold) and item configurations.
using System;
using System.Collections.Generic;
using System.Linq;

namespace VtsServer
{
    internal sealed partial class Session
    {
        /// <summary>An item configuration: 0 tip, 1 time, 2 revision (id, version), 3 label, 4 promotion state.</summary>
        internal RevRec ReadItemConfigRevision(Request q, ItemRec item)
        {
            int kind = q.Int();
            switch (kind)
            {
                case 1:
                    double t = q.Double();
                    return item.Revs.LastOrDefault(x => (double)x.Props["ModifiedTime"] <= t);
                case 2:
                    q.Int();
                    int v = q.Int();
                    return v >= 0 && v < item.Revs.Count ? item.Revs[v] : null;
                case 3:
                    return Store.RevisionForLabel(item, q.Int());
                case 4:
                    return Store.RevisionForPromotionState(item, q.Int());
                default:
                    return item.Tip;
            }
        }

        /// <summary>A label record with every field (mask 0xff): id, name, description, build, time, revision time, revision label, locked.</summary>
        internal static void WriteLabel(Reply r, LabelRec l)
        {
            r.Int(l.ID).Str((string)l.Props["Name"]).Str((string)l.Props["Description"]).Bool((bool)l.Props["Build"]);
            r.Double((double)l.Props["Time"]).Double((double)l.Props["Time"]).Bool((bool)l.Props["Revision"]).Bool((bool)l.Props["Locked"]);
        }

        internal LabelRec Label(int id) => Store.Labels.FirstOrDefault(l => l.ID == id && !l.Deleted) ?? throw new VtsError("CStProjectManagerException", 51, "no label " + id);

        private void WriteLabels(Reply r, IEnumerable<LabelRec> labels)
        {
            var list = labels.ToList();
            r.Int(0xff);
            r.Int(list.Count);
            foreach (var l in list) WriteLabel(r, l);
        }

        private void Attach(LabelRec l, ItemRec item, RevRec rev)
        {
            if ((bool)l.Props["Locked"]) throw new VtsError("CStProjectManagerException", 90, "the label is frozen");
            if (rev == null) return;
            l.Members[item.ItemID] = item.Revs.IndexOf(rev);
        }

        private IEnumerable<ItemRec> Tree(ItemRec folder)
        {
            yield return folder;
            foreach (var c in Store.Children(folder.ItemID))
            {
                if (c.Type.Name == "Folder") foreach (var x in Tree(c)) yield return x;
                else yield return c;
            }
        }


        private static void RegisterLabelCommands()
        {
            // PROJ_CMD_LABEL_CREATE_EX / PROJ_CMD_LABEL_CREATE: a view label holds every item of the view as it is now.
            void Create(Session s, Request q, Reply r, bool ex)
            {
                q.Int();
                string name = q.Str(), desc = q.Str();
                bool build = q.Bool();
                double time = q.Double();
                bool isRevision = q.Bool();
                bool locked = q.Bool();
                int cloneId = ex ? q.Int() : 0;
                var v = s.SessionView(q);
                s.CheckRight(v.ID, Rights.Label);
                if (s.Store.Labels.Any(l => !l.Deleted && l.ViewID == v.ID && (string)l.Props["Name"] == name))
                    throw new VtsError("CStProjectManagerException", 62, "a label named " + name + " exists");
                var label = new LabelRec { ID = s.Store.Labels.Count + 1, ViewID = v.ID };
                label.Props["Name"] = name;
                label.Props["Description"] = desc ?? "";
                label.Props["Build"] = build;
                label.Props["Time"] = time == 0 ? Ole.Now() : time;
                label.Props["Revision"] = isRevision;
                label.Props["Locked"] = false;
                if (cloneId > 0)
                    foreach (var kv in s.Label(cloneId).Members) label.Members[kv.Key] = kv.Value;
                else if (!isRevision)
                    foreach (var it in s.Store.Items.Where(i => i.ViewID == v.ID && !i.Deleted))
                    {
                        double at = (double)label.Props["Time"];
                        var rev = it.Revs.LastOrDefault(x => (double)x.Props["ModifiedTime"] <= at);
                        if (rev != null) label.Members[it.ItemID] = it.Revs.IndexOf(rev);
                    }
                label.Props["Locked"] = locked;
                s.Store.Labels.Add(label);
                r.Int(label.ID);
            }
            On(0, 10222, (s, q, r) => Create(s, q, r, true));
            On(0, 10205, (s, q, r) => Create(s, q, r, false));
            // PROJ_CMD_LABEL_GET_INFO_EX: the labels of a view (or of an item).
            On(0, 10221, (s, q, r) =>
            {
                q.Int();
                q.Int();
                int viewId = q.Int(), itemId = q.Int();
                bool inclView = q.Bool(), inclRev = q.Bool(), inclDeleted = q.Bool();
                s.WriteLabels(r, s.Store.Labels.Where(l => l.ViewID == viewId && (inclDeleted || !l.Deleted)
                    && ((bool)l.Props["Revision"] ? inclRev : inclView) && (itemId <= 0 || l.Members.ContainsKey(itemId))));
            });
            // PROJ_CMD_LABEL_GET_INFO: the labels on an item (-1, item, flags) or one label's properties (-1, label).
            On(0, 10201, (s, q, r) =>
            {
                q.Int();
                int id = q.Int();
                if (q.Remaining == 0)
                {
                    r.Int(0xff);
                    WriteLabel(r, s.Label(id));
                    return;
                }
                bool inclView = q.Bool(), inclRev = q.Bool(), inclDeleted = q.Bool();
                var v = s.SessionView(q);
                s.WriteLabels(r, s.Store.Labels.Where(l => l.ViewID == v.ID && (inclDeleted || !l.Deleted)
                    && ((bool)l.Props["Revision"] ? inclRev : inclView) && (id <= 0 || l.Members.ContainsKey(id))));
            });
            // PROJ_CMD_LABEL_SET_PROPERTIES
            On(0, 10203, (s, q, r) =>
            {
                var l = s.Label(q.Int());
                l.Props["Description"] = q.Str() ?? "";
                l.Props["Build"] = q.Bool();
                l.Props["Name"] = q.Str();
                if (q.Remaining >= 4) l.Props["Locked"] = q.Bool();
            });
            // PROJ_CMD_LABEL_DELETE
            On(0, 10206, (s, q, r) => { s.Label(q.Int()).Deleted = true; });
            // PROJ_CMD_LABEL_ATTACH_ITEMS: label, item ids, configuration.
            On(0, 10224, (s, q, r) =>
            {
                var l = s.Label(q.Int());
                var ids = q.IntArray();
                int start = q.Pos;
                foreach (int id in ids)
                {
                    q.Pos = start;
                    var item = s.Store.Item(id);
                    s.Attach(l, item, s.ReadItemConfigRevision(q, item));
                }
                if (ids.Length == 0) { q.Pos = start; s.ReadItemConfigRevision(q, null ?? new ItemRec()); }
            });
            // PROJ_CMD_LABEL_DETACH_ITEMS
            On(0, 10226, (s, q, r) =>
            {
                var l = s.Label(q.Int());
                foreach (int id in q.IntArray()) l.Members.Remove(id);
            });
            // PROJ_CMD_LABEL_GETITEMIDS: which of the given items the label holds.
            On(0, 10229, (s, q, r) =>
            {
                var l = s.Label(q.Int());
                r.IntArray(q.IntArray().Where(id => l.Members.ContainsKey(id)).ToList());
            });
            // PROJ_CMD_LABEL_ATTACH_EX: label, item, object, revision time, scope, (ids).
            On(0, 10223, (s, q, r) =>
            {
                var l = s.Label(q.Int());
                var item = s.Store.Item(q.Int());
                q.Int();
                double t = q.Double();
                int scope = q.Int();
                q.IntArray();
                var targets = item.Type.Name == "Folder" && scope == 2 ? s.Tree(item).ToList() : new List<ItemRec> { item };
                foreach (var it in targets)
                    s.Attach(l, it, t == 0 ? it.Tip : it.Revs.LastOrDefault(x => (double)x.Props["ModifiedTime"] <= t));
            });
            // PROJ_CMD_LABEL_DETACH_EX: label, item, scope, (ids).
            On(0, 10225, (s, q, r) =>
            {
                var l = s.Label(q.Int());
                var item = s.Store.Item(q.Int());
                int scope = q.Remaining >= 4 ? q.Int() : 0;
                if (q.Remaining > 0) q.IntArray();
                var targets = item.Type.Name == "Folder" && scope == 2 ? s.Tree(item).ToList() : new List<ItemRec> { item };
                foreach (var it in targets) l.Members.Remove(it.ItemID);
            });
            // PROJ_CMD_GET_ITEM_FROM_HISTORY: an item as a configuration gives it.
            On(ItemData, 2011, (s, q, r) =>
            {
                var item = s.Store.Item(q.Int());
                var rev = s.ReadItemConfigRevision(q, item) ?? throw new VtsError("CStProjectManagerException", 321, "the item has no such revision");
                var vals = s.ItemProps(item, rev);
                var present = item.Type.Props.Select(p => new { p, v = Matrix.Coerce(p, vals.TryGetValue(p.Name, out var x) ? x : null) }).Where(e => e.v != null).ToList();
                r.Int(present.Count);
                foreach (var e in present) { r.Int(e.p.ID); Catalog.WriteVariant(r, Catalog.VariantType(e.p.TypeCode), e.v); }
                r.Double(Ole.Now());
            });
        }
    }
}
