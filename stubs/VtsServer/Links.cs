// Stands in for the version-control server: links between items (each end optionally pinned to a revision).
using System;
using System.Collections.Generic;
using System.Linq;

namespace VtsServer
{
    [Serializable]
    internal sealed class LinkRec
    {
        internal int ID, ViewID, ParentID, ParentRev = -1, ChildID, ChildRev = -1, CreatedUserID;
        internal double CreatedTime;
        internal string Comment = "";
        internal bool Deleted;
    }

    internal sealed partial class Store
    {
        internal readonly List<LinkRec> Links = new List<LinkRec>();
    }

    internal sealed partial class Session
    {
        /// <summary>
        /// A link as seen from one of its items: this end (object, revision, dot notation), then the
        /// other end (view, folder item, folder object, item, class, object, revision, two names,
        /// dot notation), then the comment.
        /// </summary>
        private void WriteLink(Reply r, LinkRec l, int fromItem)
        {
            bool fromParent = l.ParentID == fromItem;
            int thisId = fromParent ? l.ParentID : l.ChildID, thisRev = fromParent ? l.ParentRev : l.ChildRev;
            int otherId = fromParent ? l.ChildID : l.ParentID, otherRev = fromParent ? l.ChildRev : l.ParentRev;
            var other = Store.Item(otherId);
            r.Int(l.ID).Int(l.CreatedUserID).Double(l.CreatedTime);
            r.Int(thisId).Int(thisRev).Str(thisRev >= 0 ? "1." + thisRev : "");
            r.Int(other.ViewID);
            r.Int(other.ParentFolderID);
            r.Int(other.ParentFolderID);
            r.Int(other.ItemID).Int(other.Type.ClassID).Int(other.ObjectID).Int(otherRev);
            r.Str("").Str("");
            r.Str(otherRev >= 0 ? "1." + otherRev : "");
            r.Str(l.Comment);
        }


        private static void RegisterLinkCommands()
        {
            // PROJ_CMD_LINK_CREATE: repository, view, configuration, then each end
            // (item, pinned object, pinned revision, object, revision, update pin) and the comment.
            On(0, 10301, (s, q, r) =>
            {
                q.Guid();
                int viewId = q.Int();
                ReadConfig(q);
                int pItem = q.Int(); q.Int(); int pFirstRev = q.Int(); q.Int(); int pRev = q.Int(); bool pPin = q.Int() != 0;
                int cItem = q.Int(); q.Int(); int cFirstRev = q.Int(); q.Int(); int cRev = q.Int(); bool cPin = q.Int() != 0;
                string comment = q.Str();
                bool updateExisting = q.Remaining >= 4 && q.Int() != 0;
                s.Store.Item(pItem);
                s.Store.Item(cItem);
                var l = updateExisting ? s.Store.Links.FirstOrDefault(x => !x.Deleted && x.ParentID == pItem && x.ChildID == cItem) : null;
                if (l == null)
                {
                    l = new LinkRec { ID = s.Store.Links.Count + 1, ViewID = viewId, ParentID = pItem, ChildID = cItem, CreatedUserID = s.User.ID, CreatedTime = Ole.Now() };
                    s.Store.Links.Add(l);
                }
                l.ParentRev = pPin ? pRev : pFirstRev;
                l.ChildRev = cPin ? cRev : cFirstRev;
                l.Comment = comment ?? "";
                r.Int(l.ID);
            });
            // PROJ_CMD_LINK_GET_INFO: the links of an item.
            On(0, 10300, (s, q, r) =>
            {
                int itemId = q.Int();
                q.Double();
                var list = s.Store.Links.Where(l => !l.Deleted && (l.ParentID == itemId || l.ChildID == itemId)).ToList();
                r.Int(list.Count);
                foreach (var l in list) s.WriteLink(r, l, itemId);
            });
            // PROJ_CMD_LINK_DELETE
            On(0, 10302, (s, q, r) =>
            {
                int id = q.Int();
                var l = s.Store.Links.FirstOrDefault(x => x.ID == id && !x.Deleted) ?? throw new VtsError("CStProjectManagerException", 51, "no link " + id);
                l.Deleted = true;
            });
        }
    }
}
