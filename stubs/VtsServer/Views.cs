// Stands in for the version-control server: project and view properties, child views, deleting, moving and sharing items, and merge records.
using System;
using System.Collections.Generic;
using System.Linq;

namespace VtsServer
{
    /// <summary>A merge recorded from one revision of an object into a revision of another.</summary>
    [Serializable]
    internal sealed class MergeRec
    {
        internal int SourceObject, SourceRev, TargetObject, TargetRev;
    }

    internal sealed partial class Store
    {
        internal readonly List<MergeRec> Merges = new List<MergeRec>();

        /// <summary>The item a share or branch of an object started from (the first item that holds it).</summary>
        internal ItemRec ObjectItem(int objectId) => Items.FirstOrDefault(i => i.ObjectID == objectId);

        /// <summary>The subtree under a folder, the folder first.</summary>
        internal IEnumerable<ItemRec> Subtree(ItemRec folder)
        {
            yield return folder;
            foreach (var c in Children(folder.ItemID))
                foreach (var x in c.Type.Name == "Folder" ? Subtree(c) : new[] { c }) yield return x;
        }

        /// <summary>
        /// An item of another view (or folder): a share holds the same object and revisions; a
        /// branch gets an object of its own whose revisions start with the ones up to the base revision.
        /// </summary>
        internal ItemRec Copy(ItemRec item, int viewId, int parentFolderId, bool branch, RevRec upTo = null)
        {
            int id = NextItemId++;
            var copy = new ItemRec { ItemID = id, ObjectID = item.ObjectID, ViewID = viewId, ParentFolderID = parentFolderId, Type = item.Type, Revs = item.Revs };
            if (branch)
            {
                int last = upTo == null ? item.Revs.Count - 1 : item.Revs.IndexOf(upTo);
                copy.ObjectID = id;
                copy.Revs = item.Revs.Take(last + 1).ToList();
                copy.BranchObject = item.ObjectID;
                copy.BranchRev = last;
            }
            Items.Add(copy);
            return copy;
        }
    }

    internal sealed partial class Session
    {
        /// <summary>One row of a property matrix as the client's writeItem sends it: ids, one row, types, the row id, values.</summary>
        internal static Dictionary<string, object> ReadMatrixRow(Request q, TypeDef t, out int rowId)
        {
            var pids = q.IntArray();
            q.Int();
            int n = q.Int();
            var types = new int[n];
            for (int i = 0; i < n; i++) types[i] = q.Int();
            rowId = q.Int();
            var d = new Dictionary<string, object>();
            for (int i = 0; i < n; i++)
            {
                object v = Matrix.ReadData(q, types[i]);
                var p = t.Props.FirstOrDefault(x => x.ID == pids[i]);
                if (p != null && v != null) d[p.Name] = v;
            }
            return d;
        }

        private static readonly HashSet<string> s_kept = new HashSet<string> { "ID", "CreatedTime", "CreatedUserID", "ProjectID", "ParentViewID", "RootMemberID", "DefaultViewID" };

        private void SetProps(Dictionary<string, object> target, Dictionary<string, object> values)
        {
            foreach (var kv in values)
                if (!s_kept.Contains(kv.Key)) target[kv.Key] = kv.Value;
            target["ModifiedTime"] = Ole.Now();
            target["ModifiedUserID"] = User.ID;
        }

        /// <summary>The revision of an item a view configuration gives (kind, then a time or an id); null when it has none.</summary>
        internal RevRec ConfigRevision(ItemRec item, int kind, double time, int id)
        {
            switch (kind)
            {
                case 1: return item.Revs.LastOrDefault(x => (double)x.Props["ModifiedTime"] <= time);
                case 3: return Store.RevisionForLabel(item, id);
                case 4: return Store.RevisionForPromotionState(item, id);
                default: return item.Tip;
            }
        }

        private ItemRec FolderIn(ItemRec item, int viewId)
        {
            if (item.Type.Name != "Folder" || item.ViewID != viewId) throw new VtsError("CStProjectManagerException", 51, "no folder " + item.ItemID + " in view " + viewId);
            return item;
        }

        /// <summary>A folder holds one item of a name and type (the item itself counts unless it is moving).</summary>
        private void CheckFreeName(ItemRec into, ItemRec item, bool moving = false)
        {
            string name = item.Get("Name") as string;
            if (name != null && Store.Children(into.ItemID, item.Type.Name).Any(x => (!moving || x != item) && string.Equals(x.Get("Name") as string, name, StringComparison.OrdinalIgnoreCase)))
                throw new VtsError("CStProjectManagerException", 62, "a " + item.Type.Name.ToLowerInvariant() + " named " + name + " exists in the folder");
        }

        /// <summary>Shares a folder and everything under it into another folder; the new folder's id.</summary>
        private int ShareTree(ItemRec folder, ItemRec into)
        {
            var copy = Store.Copy(folder, into.ViewID, into.ItemID, false);
            foreach (var c in Store.Children(folder.ItemID).ToList())
            {
                if (c.Type.Name == "Folder") ShareTree(c, copy);
                else Store.Copy(c, into.ViewID, copy.ItemID, false);
            }
            return copy.ItemID;
        }

        /// <summary>The last merge between two objects, or else their common base: the revision one was branched from the other at.</summary>
        private MergeRec Resolve(int srcObj, int srcRev, int tgtObj, int tgtRev)
        {
            var done = Store.Merges.Where(m => m.SourceObject == srcObj && m.TargetObject == tgtObj && m.SourceRev <= srcRev && m.TargetRev <= tgtRev)
                .OrderBy(m => m.TargetRev).LastOrDefault();
            if (done != null) return done;
            var src = Store.ObjectItem(srcObj) ?? throw new VtsError("CStProjectManagerException", 321, "no object " + srcObj);
            var tgt = Store.ObjectItem(tgtObj) ?? throw new VtsError("CStProjectManagerException", 321, "no object " + tgtObj);
            int b;
            if (srcObj == tgtObj) b = Math.Min(srcRev, tgtRev);
            else if (src.BranchObject == tgtObj) b = src.BranchRev;
            else if (tgt.BranchObject == srcObj) b = tgt.BranchRev;
            else throw new VtsError("CStProjectManagerException", 322, "the items have no common ancestor");
            return new MergeRec { SourceObject = srcObj, SourceRev = b, TargetObject = tgtObj, TargetRev = b };
        }

        internal const int Merge = 0xC0000;

        private static void RegisterViewCommands()
        {
            // PROJ_CMD_GET_PROJECT_PROPERTIES: the session's project; an (empty) header, then its matrix.
            On(0, 10085, (s, q, r) =>
            {
                var p = s.Store.Project(s.SessionView(q).ProjectID);
                var t = Catalog.ByName("Project");
                var props = new Dictionary<string, object>(p.Props);
                props["DefaultViewID"] = p.DefaultViewID;
                // A flag the project was never given is off, as on a new project.
                foreach (var d in t.Props) if (d.TypeCode == 1 && !props.ContainsKey(d.Name)) props[d.Name] = 0;
                r.Int(0);
                Matrix.WriteOne(r, t, p.ID, props);
            });
            // PROJ_CMD_SET_PROJECT_PROPERTIES: the project's changed values as one matrix row.
            On(0, 10086, (s, q, r) =>
            {
                var v = s.SessionView(q);
                var values = ReadMatrixRow(q, Catalog.ByName("Project"), out int id);
                s.CheckRight(v.ID, Rights.ModifyItem);
                s.SetProps(s.Store.Project(id > 0 ? id : v.ProjectID).Props, values);
            });
            // PROJ_CMD_SET_VIEW_PROPERTIES
            On(0, 10094, (s, q, r) =>
            {
                var values = ReadMatrixRow(q, Catalog.ByName("View"), out int id);
                var v = s.Store.View(id > 0 ? id : s.SessionView(q).ID);
                s.CheckRight(v.ID, Rights.ModifyItem);
                s.SetProps(v.Props, values);
            });
            // PROJ_CMD_ADD_VIEW: a child of the session's view over one of its folders, as the base configuration gives it.
            On(0, 10091, (s, q, r) =>
            {
                bool variant = q.Bool(), readOnly = q.Bool();
                string name = q.Str(), description = q.Str();
                int rootId = q.Int();
                string workingFolder = q.Str();
                int kind = q.Int();
                double time = kind == 1 ? q.Double() : 0;
                int cfgId = kind == 3 || kind == 4 ? q.Int() : -1;
                bool isFixed = q.Bool(), branched = q.Bool();
                q.Bool();
                var parent = s.SessionView(q);
                s.CheckRight(parent.ID, Rights.CreateFolder);
                if (s.Store.Views.Any(x => !x.Deleted && x.ProjectID == parent.ProjectID && string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase)))
                    throw new VtsError("CStProjectManagerException", 60, "a view named " + name + " exists");
                var root = s.FolderIn(s.Store.Item(rootId > 0 ? rootId : parent.RootFolderID), parent.ID);
                var view = new ViewRec { ID = s.Store.NextViewId++, ProjectID = parent.ProjectID, ParentID = parent.ID };
                view.Props["Name"] = name;
                view.Props["Description"] = description ?? "";
                view.Props["WorkingFolder"] = workingFolder ?? "";
                view.Props["Flags"] = (variant ? 1 : 0) | (readOnly ? 2 : 0) | (isFixed ? 4 : 0) | (branched ? 8 : 0);
                view.Props["BaseConfigType"] = kind;
                view.Props["CreatedTime"] = Ole.Now();
                view.Props["CreatedUserID"] = s.User.ID;
                s.Store.Views.Add(view);
                // The folder tree and its items as the configuration gives them: shared for a
                // reference view, each branched (an object of its own from the base revision) for a branching one.
                bool branch = variant || branched;
                int Build(ItemRec folder, int into)
                {
                    var f = s.Store.Copy(folder, view.ID, into, branch, s.ConfigRevision(folder, kind, time, cfgId));
                    foreach (var c in s.Store.Children(folder.ItemID).ToList())
                    {
                        if (c.Type.Name == "Folder") Build(c, f.ItemID);
                        else
                        {
                            var rev = s.ConfigRevision(c, kind, time, cfgId);
                            if (rev != null) s.Store.Copy(c, view.ID, f.ItemID, branch || rev != c.Tip, rev);
                        }
                    }
                    return f.ItemID;
                }
                view.RootFolderID = Build(root, -1);
                if (rootId <= 0 || rootId == parent.RootFolderID) view.Props["WorkingFolder"] = string.IsNullOrEmpty(workingFolder) ? root.Get("WorkingFolder") ?? "" : workingFolder;
                r.Int(view.ID);
            });
            // PROJ_CMD_DELETE_VIEW: the session's view and the views under it (never the project's first).
            On(0, 10095, (s, q, r) =>
            {
                var v = s.SessionView(q);
                if (v.ParentID == -1) throw new VtsError("CStProjectManagerException", 63, "the root view cannot be deleted");
                s.CheckRight(v.ID, Rights.DeleteItem);
                void Drop(ViewRec x)
                {
                    x.Deleted = true;
                    foreach (var k in s.Store.Views.Where(c => c.ParentID == x.ID && !c.Deleted).ToList()) Drop(k);
                }
                Drop(v);
            });
            // PROJ_CMD_DELETE_PROJECT: the session's project and its views.
            On(0, 10083, (s, q, r) =>
            {
                var p = s.Store.Project(s.SessionView(q).ProjectID);
                if (!s.Store.IsAdmin(s.User)) throw new VtsError("CStSecurityException", 10010, "Access denied: " + s.User.Name + " may not delete projects");
                p.Deleted = true;
                foreach (var v in s.Store.Views.Where(x => x.ProjectID == p.ID)) v.Deleted = true;
            });
            // PROJ_CMD_DELETE_ITEM (target: class id): the item leaves its folder; its shares keep the object.
            On(ItemData, 2005, (s, q, r) =>
            {
                var item = s.Store.Item(q.Int());
                s.CheckRight(item.ViewID, Rights.DeleteItem, s.Store.ItemOrNull(item.ParentFolderID));
                if (item.LockerID != -1 && item.LockerID != s.User.ID) throw new VtsError("CStProjectManagerException", 70, "the item is locked by another user");
                item.Deleted = true;
            });
            // PROJ_CMD_DELETE_FOLDER: parent, folder, a flag; the folder and everything under it.
            On(0, 10024, (s, q, r) =>
            {
                q.Int();
                var folder = s.Store.Item(q.Int());
                q.Bool();
                if (folder.ParentFolderID == -1) throw new VtsError("CStProjectManagerException", 63, "a root folder cannot be deleted");
                s.CheckRight(folder.ViewID, Rights.DeleteItem, folder);
                foreach (var x in s.Store.Subtree(folder).ToList()) x.Deleted = true;
            });
            // PROJ_CMD_MOVE_ITEMS (target: class id): repository, view, configuration, new folder, item ids.
            On(ItemData, 2020, (s, q, r) =>
            {
                q.Guid();
                int viewId = q.Int();
                ReadConfig(q);
                var to = s.FolderIn(s.Store.Item(q.Int()), viewId);
                s.CheckRight(viewId, Rights.AddItem, to);
                foreach (int id in q.IntArray())
                {
                    var item = s.Store.Item(id);
                    s.CheckRight(item.ViewID, Rights.DeleteItem, s.Store.ItemOrNull(item.ParentFolderID));
                    s.CheckFreeName(to, item, true);
                    item.ParentFolderID = to.ItemID;
                }
            });
            // PROJ_CMD_MOVE_FOLDER: repository, view, configuration, old parent, folder, new parent (and a flag).
            On(0, 10025, (s, q, r) =>
            {
                q.Guid();
                int viewId = q.Int();
                ReadConfig(q);
                q.Int();
                var folder = s.Store.Item(q.Int());
                var to = s.FolderIn(s.Store.Item(q.Int()), viewId);
                if (q.Remaining > 0) q.Bool();
                if (s.Store.Subtree(folder).Contains(to)) throw new VtsError("CStProjectManagerException", 64, "a folder cannot move under itself");
                s.CheckRight(viewId, Rights.CreateFolder, to);
                s.CheckFreeName(to, folder, true);
                folder.ParentFolderID = to.ItemID;
            });
            // PROJ_CMD_FOLDER_TO_ITEM_LINK (target: class id): repository, view, configuration, folder, the items to share there.
            On(0, 10303, (s, q, r) =>
            {
                q.Guid();
                int viewId = q.Int();
                ReadConfig(q);
                var to = s.FolderIn(s.Store.Item(q.Int()), viewId);
                s.CheckRight(viewId, Rights.AddItem, to);
                var ids = q.IntArray();
                r.Int(ids.Length);
                foreach (int id in ids)
                {
                    var item = s.Store.Item(id);
                    s.CheckFreeName(to, item);
                    r.Int(s.Store.Copy(item, viewId, to.ItemID, false).ItemID);
                }
            });
            // PROJ_CMD_SHARE_FOLDER: repository, view, configuration, folder, new parent; the new folder's id.
            On(0, 10026, (s, q, r) =>
            {
                q.Guid();
                q.Int();
                ReadConfig(q);
                var folder = s.Store.Item(q.Int());
                var to = s.Store.Item(q.Int());
                if (s.Store.Subtree(folder).Contains(to)) throw new VtsError("CStProjectManagerException", 64, "a folder cannot be shared under itself");
                s.CheckRight(to.ViewID, Rights.CreateFolder, to);
                s.CheckFreeName(to, folder);
                r.Int(s.ShareTree(folder, to));
            });
            // PROJ_CMD_GET_ITEM_REFERENCES: item, object, revision; every item that holds the object (its shares)
            // or was branched from it (flag 16), with its place (flag 1: view deleted, 2: item deleted).
            On(0, 10062, (s, q, r) =>
            {
                q.Int();
                int obj = q.Int();
                q.Int();
                var refs = s.Store.Items.Where(i => i.ObjectID == obj || i.BranchObject == obj).ToList();
                var t = Catalog.ByName("ItemReference");
                r.Int(refs.Count);
                foreach (var i in refs)
                {
                    var v = s.Store.Views.First(x => x.ID == i.ViewID);
                    var p = s.Store.Projects.First(x => x.ID == v.ProjectID);
                    string Path(ItemRec f) => f == null ? "" : Path(s.Store.ItemOrNull(f.ParentFolderID)) + f.Get("Name") + "/";
                    string ViewPath(ViewRec x) => (x.ParentID == -1 ? "" : ViewPath(s.Store.Views.First(y => y.ID == x.ParentID)) + "/") + x.Name;
                    WriteProps(r, t, new Dictionary<string, object>
                    {
                        { "CreatedTime", i.Revs[0].Props["CreatedTime"] }, { "CreatedUserID", i.Revs[0].Props["CreatedUserID"] },
                        { "ModifiedTime", i.Tip.Props["ModifiedTime"] }, { "ModifiedUserID", i.Tip.Props["ModifiedUserID"] },
                        { "Project ID", p.ID }, { "Project Name", p.Name }, { "View ID", v.ID }, { "View Path", ViewPath(v) },
                        { "Folder Item ID", i.ParentFolderID }, { "Folder Path", Path(s.Store.ItemOrNull(i.ParentFolderID)) },
                        { "Item ID", i.ItemID }, { "Item Object ID", i.ObjectID }, { "Item Revision", "1." + (i.Revs.Count - 1) },
                        { "Flags", (v.Deleted ? 1 : 0) | (i.Deleted ? 2 : 0) | (i.ObjectID != obj ? 16 : 0) }, { "Derived Count", 0 },
                    });
                }
            });
            // SRVC_CMD_MERGE_RESOLVE: class, source and target revisions (object, revision); the merge point to start from.
            On(Merge, 1, (s, q, r) =>
            {
                q.Int();
                int so = q.Int(), sr = q.Int(), to = q.Int(), tr = q.Int();
                var m = s.Resolve(so, sr, to, tr);
                r.Int(m.SourceObject).Int(m.SourceRev).Int(m.TargetObject).Int(m.TargetRev);
            });
            // SRVC_CMD_MERGE_RECORD
            On(Merge, 2, (s, q, r) =>
            {
                q.Int();
                var m = new MergeRec { SourceObject = q.Int(), SourceRev = q.Int(), TargetObject = q.Int(), TargetRev = q.Int() };
                s.Store.Merges.RemoveAll(x => x.SourceObject == m.SourceObject && x.SourceRev == m.SourceRev && x.TargetObject == m.TargetObject && x.TargetRev == m.TargetRev);
                s.Store.Merges.Add(m);
            });
            // SRVC_CMD_MERGE_DELETE
            On(Merge, 3, (s, q, r) =>
            {
                q.Int();
                int so = q.Int(), sr = q.Int(), to = q.Int(), tr = q.Int();
                s.Store.Merges.RemoveAll(x => x.SourceObject == so && x.SourceRev == sr && x.TargetObject == to && x.TargetRev == tr);
            });
            // SRVC_CMD_MERGE_HISTORY: the merges into an object up to a revision.
            On(Merge, 4, (s, q, r) =>
            {
                q.Int();
                int obj = q.Int(), rev = q.Int();
                var list = s.Store.Merges.Where(m => m.TargetObject == obj && (rev < 0 || m.TargetRev <= rev)).ToList();
                r.Int(list.Count);
                foreach (var m in list) r.Int(m.SourceObject).Int(m.SourceRev).Int(m.TargetObject).Int(m.TargetRev);
            });
        }
    }
}
