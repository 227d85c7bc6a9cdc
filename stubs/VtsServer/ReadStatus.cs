// Stands in for the version-control server: an item's read state for each user (the users who
// have not read it are listed in its ReadStatusUserList).
using System.Linq;

namespace VtsServer
{
    internal sealed partial class Session
    {
        static partial void RegisterReadStatus()
        {
            // PROJ_CMD_LIST_SET_READ: the logged-on user has read (or not read) the given items.
            On(0x10000, 1014, (s, q, r) =>
            {
                int[] ids = q.IntArray();
                bool read = q.Bool();
                lock (s.Store)
                {
                    foreach (int id in ids)
                    {
                        ItemRec item = s.Store.Item(id);
                        int[] unread = item.Get("ReadStatusUserList") as int[] ?? new int[0];
                        unread = read ? unread.Where(u => u != s.User.ID).ToArray() : unread.Union(new[] { s.User.ID }).ToArray();
                        foreach (RevRec rev in item.Revs)
                            rev.Props["ReadStatusUserList"] = unread;
                    }
                }
            });
        }
    }
}
