// Stands in for the version-control server: access rights (which user or group may do what on a view or the server).
using System;
using System.Collections.Generic;
using System.Linq;

namespace VtsServer
{
    /// <summary>The generic permission bits the server checks on containers (projects, views, folders).</summary>
    internal static class Rights
    {
        internal const int ModifyItem = 32, CheckIn = 32, Lock = 32, DeleteItem = 64, CreateFolder = 256, AddItem = 256, Label = 256;
    }

    /// <summary>An entry of the server's access list as the client sends it: user id (group ids have the sign bit), rights mask, flags (2 grant, 1 deny).</summary>
    [Serializable]
    internal sealed class Ace
    {
        internal int ID, Rights, Flags;
        internal bool Grant => (Flags & 2) != 0;
        internal bool IsGroup => ID < 0;
        internal int PrincipalID => ID & 0x7fffffff;
    }

    internal sealed partial class Store
    {
        /// <summary>Access lists of containers: "P:project", "V:view" or "F:folder item" to its entries.</summary>
        internal readonly Dictionary<string, List<Ace>> ContainerAcls = new Dictionary<string, List<Ace>>();

        internal const int AdministratorsGroup = 2;

        internal bool IsAdmin(User u) => u.Groups.Contains(AdministratorsGroup);

        /// <summary>Whether the entries give the user every asked-for bit and deny none.</summary>
        internal static bool Allows(List<Ace> acl, User u, int rights)
        {
            bool Mine(Ace a) => a.IsGroup ? u.Groups.Contains(a.PrincipalID) : a.PrincipalID == u.ID;
            var mine = acl.Where(Mine).ToList();
            if (mine.Any(a => !a.Grant && (a.Rights & rights) != 0)) return false;
            int granted = 0;
            foreach (var a in mine.Where(a => a.Grant)) granted |= a.Rights;
            return (granted & rights) == rights;
        }

        /// <summary>
        /// A container's rights: the nearest access list going up from the folder through its
        /// parents to the view and the project decides; with none anywhere everybody holds them.
        /// Administrators hold every right.
        /// </summary>
        internal bool HasRight(User u, int viewId, int rights, ItemRec at)
        {
            if (IsAdmin(u)) return true;
            for (var f = at; f != null; f = f.ParentFolderID > 0 ? ItemOrNull(f.ParentFolderID) : null)
                if (f.Type.Name == "Folder" && ContainerAcls.TryGetValue("F:" + f.ItemID, out var fa)) return Allows(fa, u, rights);
            if (ContainerAcls.TryGetValue("V:" + viewId, out var va)) return Allows(va, u, rights);
            var v = Views.FirstOrDefault(x => x.ID == viewId);
            if (v != null && ContainerAcls.TryGetValue("P:" + v.ProjectID, out var pa)) return Allows(pa, u, rights);
            return true;
        }

        internal const int AdminUserAccountsRight = 134217728;
        /// <summary>The server's access list; null until one is set.</summary>
        internal List<Ace> ServerAcl;

        /// <summary>
        /// Administrators hold every server right. Anyone else needs an entry granting every
        /// asked-for bit to him or a group he is in, and no entry denying any of them.
        /// </summary>
        internal bool HasServerRight(User u, int rights)
        {
            if (IsAdmin(u)) return true;
            return ServerAcl != null && Allows(ServerAcl, u, rights);
        }
    }

    internal sealed partial class Session
    {
        internal static List<Ace> ReadAcl(Request q)
        {
            int n = q.Int();
            var list = new List<Ace>();
            for (int i = 0; i < n; i++) list.Add(new Ace { ID = q.Int(), Rights = q.Int(), Flags = q.Int() });
            return list;
        }

        internal static void WriteAcl(Reply r, List<Ace> acl)
        {
            r.Int(acl.Count);
            foreach (var a in acl) r.Int(a.ID).Int(a.Rights).Int(a.Flags);
        }


        private static void RegisterRightsCommands()
        {
            // SRVR_CMD_GET_SERVER_ACL: whether one is set, then its entries.
            On(0, 2034, (s, q, r) =>
            {
                r.Bool(s.Store.ServerAcl != null);
                WriteAcl(r, s.Store.ServerAcl ?? new List<Ace>());
            });
            // SRVR_CMD_SET_SERVER_ACL / SRVR_CMD_DROP_SERVER_ACL: administrators only.
            On(0, 2036, (s, q, r) =>
            {
                if (!s.Store.IsAdmin(s.User)) throw new VtsError("CStSecurityException", 10010, "Access denied: " + s.User.Name + " may not change the server's access rights");
                s.Store.ServerAcl = ReadAcl(q);
            });
            On(0, 2035, (s, q, r) =>
            {
                if (!s.Store.IsAdmin(s.User)) throw new VtsError("CStSecurityException", 10010, "Access denied: " + s.User.Name + " may not change the server's access rights");
                s.Store.ServerAcl = null;
            });
            // PROJ_CMD_GET_CONTAINER_ACL: container type, folder item id; whether a list is set, then its entries.
            On(0, 10011, (s, q, r) =>
            {
                string key = s.ContainerKey(q, q.Int(), q.Int());
                bool exists = s.Store.ContainerAcls.TryGetValue(key, out var acl);
                r.Bool(exists);
                WriteAcl(r, acl ?? new List<Ace>());
            });
            // PROJ_CMD_SET_CONTAINER_ACL: container type, folder item id, whether a list is given, the list.
            On(0, 10012, (s, q, r) =>
            {
                string key = s.ContainerKey(q, q.Int(), q.Int());
                bool given = q.Bool();
                var acl = ReadAcl(q);
                if (!s.Store.IsAdmin(s.User)) throw new VtsError("CStSecurityException", 10010, "Access denied: " + s.User.Name + " may not change access rights");
                if (given) s.Store.ContainerAcls[key] = acl;
                else s.Store.ContainerAcls.Remove(key);
            });
            // SRVR_CMD_ACCESS_TEST: whether the logged-on user holds the rights.
            On(0, 2030, (s, q, r) => r.Bool(s.Store.HasServerRight(s.User, q.Int())));
        }

        internal void CheckRight(int viewId, int rights, ItemRec at = null)
        {
            if (!Store.HasRight(User, viewId, rights, at))
                throw new VtsError("CStSecurityException", 10010, "Access denied: " + User.Name + " lacks the right here");
        }

        /// <summary>The key of the container a command names: 0 a folder (its item id), 2 the project, else the view.</summary>
        private string ContainerKey(Request q, int type, int itemId)
        {
            var v = SessionView(q);
            if (type == 0) return "F:" + itemId;
            if (type == 2) return "P:" + v.ProjectID;
            return "V:" + v.ID;
        }
    }
}
