// Stands in for the version-control server: projects, views, folders and items with their revisions.
using System;
using System.Collections.Generic;
using System.Linq;

namespace VtsServer
{
    [Serializable]
    internal sealed class ProjectRec
    {
        internal int ID;
        internal Dictionary<string, object> Props = new Dictionary<string, object>();
        internal string Name { get => (string)Props["Name"]; set => Props["Name"] = value; }
        internal int DefaultViewID;
        internal bool Deleted;
    }

    [Serializable]
    internal sealed class ViewRec
    {
        internal int ID, ProjectID, ParentID = -1, RootFolderID;
        internal Dictionary<string, object> Props = new Dictionary<string, object>();
        internal string Name { get => (string)Props["Name"]; set => Props["Name"] = value; }
        internal string Description => Props.TryGetValue("Description", out var d) ? (string)d : "";
        internal bool Deleted;
    }

    /// <summary>One revision of an item: its property values and, for a file, its content.</summary>
    [Serializable]
    internal sealed class RevRec
    {
        internal Dictionary<string, object> Props = new Dictionary<string, object>();
        internal byte[] Content;
    }

    /// <summary>An item in a view (a folder, file, change request, task, topic, ...), known by its view member id.</summary>
    [Serializable]
    internal sealed class ItemRec
    {
        internal int ItemID, ObjectID, ViewID, ParentFolderID = -1;
        internal string TypeName;
        [NonSerialized] private TypeDef m_type;
        /// <summary>The item's type; only its name is saved, the catalogue gives it back.</summary>
        internal TypeDef Type { get => m_type ?? (m_type = Catalog.ByName(TypeName)); set { m_type = value; TypeName = value?.Name; } }
        internal List<RevRec> Revs = new List<RevRec>();
        internal int LockerID = -1;
        /// <summary>For a branch: the object it was branched from and the revision it starts after; else -1.</summary>
        internal int BranchObject = -1, BranchRev = -1;
        internal bool Deleted;
        internal RevRec Tip => Revs[Revs.Count - 1];
        internal object Get(string name) => Tip.Props.TryGetValue(name, out var v) ? v : null;
    }

    internal sealed partial class Store
    {
        internal readonly List<ProjectRec> Projects = new List<ProjectRec>();
        internal readonly List<ViewRec> Views = new List<ViewRec>();
        internal readonly List<ItemRec> Items = new List<ItemRec>();
        internal int NextProjectId = 1, NextViewId = 1, NextItemId = 1, NextObjectId = 1;

        internal ProjectRec Project(int id) => Projects.FirstOrDefault(p => p.ID == id && !p.Deleted) ?? throw new VtsError("CStProjectManagerException", 51, "no project " + id);
        internal ViewRec View(int id) => Views.FirstOrDefault(v => v.ID == id && !v.Deleted) ?? throw new VtsError("CStProjectManagerException", 51, "no view " + id);
        internal ItemRec Item(int id) => Items.FirstOrDefault(i => i.ItemID == id) ?? throw new VtsError("CStProjectManagerException", 321, "no item " + id);
        internal ItemRec ItemOrNull(int id) => Items.FirstOrDefault(i => i.ItemID == id);

        internal IEnumerable<ItemRec> Children(int folderId, string typeName = null) =>
            Items.Where(i => !i.Deleted && i.ParentFolderID == folderId && (typeName == null || i.Type.Name == typeName));

        /// <summary>Stamps a revision with the server-kept properties.</summary>
        internal void Stamp(ItemRec item, RevRec rev, int userId)
        {
            double now = Ole.Now();
            rev.Props["ID"] = item.ItemID;
            rev.Props["ModifiedTime"] = now;
            rev.Props["ModifiedUserID"] = userId;
            rev.Props["RevisionNumber"] = item.Revs.Count;
            // Revisions are numbered on one line ("1.n"), so none lies on a branch path: the client's
            // view version (path revision + revision number + 1) is then n + 1, as the dot notation gives.
            rev.Props["PathRevision"] = 0;
            rev.Props["ViewID"] = item.ViewID;
            rev.Props["ParentObjectID"] = item.ParentFolderID;
            rev.Props["RootObjectID"] = item.ObjectID;
            rev.Props["DotNotation"] = "1." + item.Revs.Count;
            if (item.Revs.Count == 0)
            {
                rev.Props["CreatedTime"] = now;
                rev.Props["CreatedUserID"] = userId;
            }
            else
            {
                rev.Props["CreatedTime"] = item.Revs[0].Props["CreatedTime"];
                rev.Props["CreatedUserID"] = item.Revs[0].Props["CreatedUserID"];
            }
        }

        internal ItemRec NewItem(TypeDef type, int viewId, int parentFolderId, Dictionary<string, object> props, int userId, byte[] content = null)
        {
            int id = NextItemId++;
            var item = new ItemRec { ItemID = id, ObjectID = id, ViewID = viewId, ParentFolderID = parentFolderId, Type = type };
            var rev = new RevRec { Content = content };
            foreach (var kv in props) rev.Props[kv.Key] = kv.Value;
            Stamp(item, rev, userId);
            item.Revs.Add(rev);
            Items.Add(item);
            return item;
        }

        internal ItemRec NewFolder(int viewId, int parentFolderId, string name, int userId, string workingFolder = null)
        {
            return NewItem(Catalog.ByName("Folder"), viewId, parentFolderId, new Dictionary<string, object> { { "Name", name }, { "WorkingFolder", workingFolder ?? name }, { "Description", "" } }, userId);
        }

        /// <summary>Views of a project in tree order (each followed by its children), with child counts.</summary>
        internal List<KeyValuePair<ViewRec, int>> ViewTree(ProjectRec p)
        {
            var result = new List<KeyValuePair<ViewRec, int>>();
            void Walk(ViewRec v)
            {
                var kids = Views.Where(x => !x.Deleted && x.ParentID == v.ID).ToList();
                result.Add(new KeyValuePair<ViewRec, int>(v, kids.Count));
                foreach (var k in kids) Walk(k);
            }
            var root = Views.FirstOrDefault(v => v.ProjectID == p.ID && v.ParentID == -1 && !v.Deleted);
            if (root != null) Walk(root);
            return result;
        }
    }
}
namespace VtsServer
{
    internal sealed partial class Store
    {
        internal RevRec RevisionForLabel(ItemRec item, int labelId)
        {
            var label = Labels.FirstOrDefault(l => l.ID == labelId);
            if (label == null || !label.Members.TryGetValue(item.ItemID, out int revNo)) return null;
            return revNo >= 0 && revNo < item.Revs.Count ? item.Revs[revNo] : null;
        }

        internal RevRec RevisionForPromotionState(ItemRec item, int stateId)
        {
            var st = PromotionStates.FirstOrDefault(x => x.ID == stateId);
            return st == null || st.LabelID < 0 ? null : RevisionForLabel(item, st.LabelID);
        }

        internal readonly List<PromotionStateRec> PromotionStates = new List<PromotionStateRec>();
        internal readonly List<LabelRec> Labels = new List<LabelRec>();
    }

    [Serializable]
    internal sealed class PromotionStateRec
    {
        internal int ID, ViewID, LabelID = -1;
        internal string Name, Description = "";
    }

    [Serializable]
    internal sealed class LabelRec
    {
        internal int ID, ViewID;
        internal Dictionary<string, object> Props = new Dictionary<string, object>();
        /// <summary>Item id to the revision number the label holds.</summary>
        internal Dictionary<int, int> Members = new Dictionary<int, int>();
        internal bool Deleted;
    }
}
