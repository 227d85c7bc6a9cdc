// Stands in for the version-control server: project, view and folder commands.
using System;
using System.Collections.Generic;
using System.Linq;

namespace VtsServer
{
    internal sealed class ViewConfig
    {
        internal int Kind, Id;
        internal double Time;
    }

    internal sealed partial class Session
    {
        /// <summary>View sessions opened on this connection: connect id to view id.</summary>
        internal readonly Dictionary<int, int> ViewSessions = new Dictionary<int, int>();
        /// <summary>The configuration a view session was opened in, where it is not the tip.</summary>
        internal readonly Dictionary<int, ViewConfig> SessionConfigs = new Dictionary<int, ViewConfig>();
        private static int s_nextConnectId = 100;

        internal int OpenViewSession(int viewId)
        {
            int id = s_nextConnectId++;
            ViewSessions[id] = viewId;
            return id;
        }

        internal ViewRec SessionView(Request q)
        {
            if (!ViewSessions.TryGetValue(q.ConnectId, out int viewId)) throw new VtsError("CStProjectManagerException", 51, "no open view for connection " + q.ConnectId);
            return Store.View(viewId);
        }

        /// <summary>The tip's properties with the ones the server works out (lock, share state).</summary>
        internal Dictionary<string, object> ItemProps(ItemRec item, RevRec rev = null)
        {
            var p = new Dictionary<string, object>((rev ?? item.Tip).Props);
            p["ID"] = item.ObjectID;
            p["ParentObjectID"] = item.ParentFolderID;
            p["ViewID"] = item.ViewID;
            p["ExclusiveLocker"] = item.LockerID;
            // Items holding the same revisions are shares of one another; the first is the root share.
            var sharing = Store.Items.Where(i => !i.Deleted && i.Revs == item.Revs).ToList();
            p["ShareState"] = sharing.Count < 2 ? 1 : sharing[0] == item ? 2 : 3;
            p["BranchState"] = item.BranchObject == -1 ? 0 : 1;
            // Every item carries a value of each property of its type: one never given is the
            // type's default (an empty read-status list: no user has it unread), a reference to a
            // user, object or view is -1 (none).
            foreach (var d in item.Type.Props)
                if (!p.ContainsKey(d.Name)) p[d.Name] = d.TypeCode == 3 || d.TypeCode == 4 || d.TypeCode == 10 ? -1 : Catalog.DefaultValue(Catalog.VariantType(d.TypeCode));
            return p;
        }

        /// <summary>An item's history as the client reads it: counts and tables it skips, then the change log, newest first.</summary>
        internal void WriteHistory(Reply r, ItemRec item)
        {
            r.Int(item.ItemID).Double(Ole.Now()).Int(0).Double(Ole.Now()).Int(0);
            r.IntArray(new int[0]).StrArray(new string[0]).IntArray(new int[0]).StrArray(new string[0]).IntArray(new int[0]).StrArray(new string[0]);
            r.Int(item.Revs.Count);
            for (int i = item.Revs.Count - 1; i >= 0; i--)
            {
                var rev = item.Revs[i];
                r.Int(item.ItemID).Int(i).Int(0);
                r.Int(rev.Props.TryGetValue("ModifiedUserID", out var u) ? (int)u : 0);
                r.Double(rev.Props.TryGetValue("ModifiedTime", out var t) ? (double)t : 0.0);
                r.Int(i + 1).Int(item.ViewID).Str("1." + i);
            }
        }

        internal void WriteComponentGuids(Reply r)
        {
            r.Int(Catalog.ComponentList.Count);
            foreach (var t in Catalog.ComponentList) r.Guid(t.ComponentGuid);
        }

        /// <summary>A view configuration as the client writes it: kind (0 tip, 1 time, 3 label, 4 promotion state), then a time or an id.</summary>
        internal static ViewConfig ReadConfig(Request q)
        {
            var c = new ViewConfig { Kind = q.Int() };
            if (c.Kind == 1) c.Time = q.Double();
            else if (c.Kind == 3 || c.Kind == 4) c.Id = q.Int();
            return c;
        }

        /// <summary>The revision of an item that the request's view session sees; null where it has none.</summary>
        internal RevRec SessionRevision(Request q, ItemRec item) =>
            SessionConfigs.TryGetValue(q.ConnectId, out var c) ? ConfigRevision(item, c.Kind, c.Time, c.Id) : item.Tip;

        static partial void RegisterBrowse()
        {
            // SRVR_CMD_PROJECT_CREATE
            On(0, 1051, (s, q, r) =>
            {
                q.Guid();
                string name = q.Str();
                q.Int();
                ReadConfig(q);
                q.Bool();
                string description = q.Str();
                int compaction = q.Int(), encryption = q.Int();
                bool mail = q.Bool();
                string rootDir = q.Str();
                int projectType = q.Int();
                string cfg1 = q.Str(), cfg2 = q.Str();
                int nNames = q.Int();
                var names = new List<string>();
                for (int i = 0; i < nNames; i++) names.Add(q.Str());
                var counts = q.IntArray();
                var st = s.Store;
                if (st.Projects.Any(p => !p.Deleted && string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)))
                    throw new VtsError("CStProjectManagerException", 60, "a project named " + name + " exists");
                var proj = new ProjectRec { ID = st.NextProjectId++ };
                proj.Props["Name"] = name;
                proj.Props["Description"] = description ?? "";
                proj.Props["Compaction"] = compaction;
                proj.Props["Encryption"] = encryption;
                proj.Props["Mail"] = mail ? 1 : 0;
                proj.Props["ProjectType"] = projectType;
                proj.Props["ConfigSource1"] = cfg1 ?? "";
                proj.Props["ConfigSource2"] = cfg2 ?? "";
                proj.Props["ID"] = proj.ID;
                proj.Props["CreatedTime"] = Ole.Now();
                proj.Props["CreatedUserID"] = s.User.ID;
                st.Projects.Add(proj);
                var view = new ViewRec { ID = st.NextViewId++, ProjectID = proj.ID };
                view.Props["Name"] = name;
                view.Props["Description"] = description ?? "";
                view.Props["WorkingFolder"] = rootDir ?? "";
                view.Props["ProjectID"] = proj.ID;
                view.Props["ID"] = view.ID;
                st.Views.Add(view);
                proj.DefaultViewID = view.ID;
                proj.Props["DefaultViewID"] = view.ID;
                // The folder tree in preorder: names with their child counts.
                int pos = 0;
                int Build(int parent)
                {
                    int me = pos++;
                    var f = st.NewFolder(view.ID, parent, names[me], s.User.ID, parent == -1 ? rootDir : names[me]);
                    int kids = counts != null && me < counts.Length ? counts[me] : 0;
                    for (int k = 0; k < kids; k++) Build(f.ItemID);
                    return f.ItemID;
                }
                view.RootFolderID = names.Count > 0 ? Build(-1) : st.NewFolder(view.ID, -1, name, s.User.ID, rootDir).ItemID;
                view.Props["RootMemberID"] = view.RootFolderID;
                r.Int(s.OpenViewSession(view.ID));
                s.WriteComponentGuids(r);
                r.Int(proj.ID);
                r.Int(view.ID);
            });
            // SRVR_CMD_GET_PROJECT_LIST
            On(0, 1001, (s, q, r) =>
            {
                var ps = s.Store.Projects.Where(p => !p.Deleted).ToList();
                r.IntArray(ps.Select(p => p.ID).ToList());
                r.StrArray(ps.Select(p => p.Name).ToList());
            });
            // SRVR_CMD_GET_PROJECT_VIEWS: by project id (secure form) or by name.
            On(0, 1002, (s, q, r) =>
            {
                ProjectRec p;
                if (q.Remaining == 4) p = s.Store.Project(q.Int());
                else
                {
                    string name = q.Str();
                    p = s.Store.Projects.FirstOrDefault(x => !x.Deleted && x.Name == name) ?? throw new VtsError("CStProjectManagerException", 51, "no project " + name);
                }
                var tree = s.Store.ViewTree(p);
                r.IntArray(tree.Select(t => t.Key.ID).ToList());
                r.StrArray(tree.Select(t => t.Key.Name).ToList());
                r.StrArray(tree.Select(t => t.Key.Description).ToList());
                r.IntArray(tree.Select(t => t.Value).ToList());
            });
            // SRVR_CMD_PROJECT_OPEN: opens a view session.
            On(0, 1052, (s, q, r) =>
            {
                q.Guid();
                int projectId = q.Int();
                int viewId = q.Int();
                var cfg = ReadConfig(q);
                var p = s.Store.Project(projectId);
                var v = s.Store.View(viewId <= 0 ? p.DefaultViewID : viewId);
                int id = s.OpenViewSession(v.ID);
                if (cfg.Kind != 0) s.SessionConfigs[id] = cfg;
                r.Int(id);
                s.WriteComponentGuids(r);
            });
            // PROJ_CMD_GET_FOLDERS: the view's folder tree, each folder then its sub-folders.
            On(0, 10021, (s, q, r) =>
            {
                var v = s.Store.View(q.Int());
                void Tree(ItemRec f)
                {
                    r.Int(f.ItemID);
                    r.Str(f.Get("Name") as string ?? "");
                    r.Str(f.Get("WorkingFolder") as string ?? "");
                    r.Int(f.Get("ExcludeFlags") is int x ? x : 0);
                    r.Str(f.Get("ExcludeSpec") as string ?? "");
                    var kids = s.Store.Children(f.ItemID, "Folder").ToList();
                    r.Int(kids.Count);
                    foreach (var k in kids) Tree(k);
                }
                Tree(s.Store.Item(v.RootFolderID));
            });
            // PROJ_CMD_GET_VIEW_PROPERTIES: an (empty) property header, then the view's matrix.
            On(0, 10093, (s, q, r) =>
            {
                var v = s.Store.View(q.Int());
                r.Int(0);
                var props = new Dictionary<string, object>(v.Props);
                props["ID"] = v.ID;
                props["ProjectID"] = v.ProjectID;
                props["ParentViewID"] = v.ParentID;
                props["RootMemberID"] = v.RootFolderID;
                Matrix.WriteOne(r, Catalog.ByName("View"), v.ID, props);
            });
            // PROJ_CMD_GET_FOLDER_PROPERTIES: item id, view id, object id, revision; header, matrix keyed 0, history.
            On(0, 10053, (s, q, r) =>
            {
                int id = q.Int();
                q.Int(); q.Int(); q.Int();
                var f = s.Store.Item(id);
                r.Int(0);
                Matrix.WriteOne(r, f.Type, 0, s.ItemProps(f));
                s.WriteHistory(r, f);
            });
            // PROJ_CMD_ADD_FOLDERS: parent, name, path, description, then the new tree flattened (names, child counts).
            On(0, 10023, (s, q, r) =>
            {
                int parentId = q.Int();
                string name = q.Str(), path = q.Str(), description = q.Str();
                int n = q.Int();
                var names = new List<string>();
                for (int i = 0; i < n; i++) names.Add(q.Str());
                int m = q.Int();
                var counts = new List<int>();
                for (int i = 0; i < m; i++) counts.Add(q.Int());
                var parent = s.Store.Item(parentId);
                s.CheckRight(parent.ViewID, Rights.CreateFolder, parent);
                if (s.Store.Children(parentId, "Folder").Any(f => string.Equals((string)f.Get("Name"), name, StringComparison.OrdinalIgnoreCase)))
                    throw new VtsError("CStProjectManagerException", 62, "a folder named " + name + " exists");
                var ids = new List<int>();
                int pos = 0;
                void Build(int parentFolder, bool first)
                {
                    int me = pos++;
                    var f = s.Store.NewFolder(parent.ViewID, parentFolder, first ? name : names[me], s.User.ID, first ? path : names[me]);
                    if (first) f.Tip.Props["Description"] = description ?? "";
                    ids.Add(f.ItemID);
                    for (int k = 0; k < (me < counts.Count ? counts[me] : 0); k++) Build(f.ItemID, false);
                }
                if (n == 0) ids.Add(s.Store.NewFolder(parent.ViewID, parentId, name, s.User.ID, path).ItemID);
                else Build(parentId, true);
                r.IntArray(ids);
            });
            // SRVR_CMD_PROJECT_CLOSE
            On(0, 1053, (s, q, r) => { s.ViewSessions.Remove(q.ConnectId); s.SessionConfigs.Remove(q.ConnectId); });
            // FIL_PROPERTY_UPDATE: a file's changed properties (a rename) as a new revision.
            On(0, 10061, (s, q, r) => s.UpdateItem(q, r, false));
            // SRVR_CMD_PING: the server is there.
            On(0, 60001, (s, q, r) => { });
            // SRVR_COMMAND_GET_EVENT_HANDLER_NAMES: names, then descriptions; no event broker is installed.
            On(0, 109, (s, q, r) => { r.StrArray(new List<string>()); r.StrArray(new List<string>()); });
        }
    }
}
