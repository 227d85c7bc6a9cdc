// Stands in for the version-control server: users, groups, access rights and licence information.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace VtsServer
{
    internal sealed partial class Session
    {
        /// <summary>The client's password form: 128 bytes, the UTF-8 bytes then 0xff fill, each xor the byte length.</summary>
        internal static byte[] Mangle(string password)
        {
            byte[] utf8 = Encoding.UTF8.GetBytes(password ?? "");
            byte[] m = new byte[128];
            for (int i = 0; i < 128; i++) m[i] = i < utf8.Length ? utf8[i] : (byte)0xff;
            for (int i = 0; i < 128; i++) m[i] = (byte)(m[i] ^ utf8.Length);
            return m;
        }

        /// <summary>User and group administration needs the server right to administer user accounts.</summary>
        internal void RequireAdmin()
        {
            if (!Store.HasServerRight(User, Store.AdminUserAccountsRight))
                throw new VtsError("CStSecurityException", 10010, "Access denied: " + User.Name + " may not administer user accounts");
        }

        /// <summary>
        /// A user record: id, name, e-mail, address, fax, pager, phone, voice mail, logon name,
        /// password, status, days allowed, 7 x 4 access times, time zone shift, group ids, logon
        /// count, workstations, fixed licence, directory validation and distinguished name.
        /// </summary>
        internal static void WriteUser(Reply r, User u)
        {
            r.Int(u.ID).Str(u.FullName).Str(u.Email).Str("").Str("").Str("").Str("").Str("").Str(u.Name);
            r.Counted(Mangle(u.Password));
            r.Int(u.Suspended ? 1 : 0).Int(0);
            for (int i = 0; i < 28; i++) r.Short(0);
            r.Int(0);
            r.IntArray(u.Groups);
            r.Int(u.LogOnCount);
            r.Int(0);
            r.Int(u.FixedLicense ? 1 : 0);
            r.Bool(false).Str("");
        }

        internal static User ReadUser(Request q)
        {
            var u = new User { ID = q.Int(), FullName = q.Str(), Email = q.Str() ?? "" };
            q.Str(); q.Str(); q.Str(); q.Str(); q.Str();
            u.Name = q.Str();
            byte[] pwd = q.Counted();
            u.Password = pwd == null ? null : Demangle(pwd);
            u.Suspended = q.Int() != 0;
            q.Int();
            for (int i = 0; i < 28; i++) q.Short();
            q.Int();
            u.Groups = q.IntArray().ToList();
            q.Int();
            int n = q.Int();
            for (int i = 0; i < n; i++) q.Str();
            u.FixedLicense = q.Int() != 0;
            q.Bool(); q.Str();
            return u;
        }

        static partial void RegisterAdmin()
        {
            // SRVR_CMD_GET_USER_INFO: every user (-1) or one.
            On(0, 2024, (s, q, r) =>
            {
                int id = q.Int();
                var list = s.Store.Users.Where(u => id == -1 || u.ID == id).ToList();
                r.Int(list.Count);
                foreach (var u in list) WriteUser(r, u);
            });
            // SRVR_CMD_ADD_EDIT_USER_INFO: 1 add, 2 edit; administrators only (a user may edit himself).
            On(0, 2025, (s, q, r) =>
            {
                int mode = q.Int();
                var u = ReadUser(q);
                if (mode == 1)
                {
                    s.RequireAdmin();
                    if (s.Store.FindUser(u.Name) != null) throw new VtsError("CStServerException", 62, "a user with logon name " + u.Name + " exists");
                    u.ID = s.Store.NextUserId++;
                    if (u.Password == null) u.Password = "";
                    s.Store.Users.Add(u);
                    r.Int(u.ID);
                }
                else
                {
                    if (u.ID != s.User.ID) s.RequireAdmin();
                    var old = s.Store.Users.FirstOrDefault(x => x.ID == u.ID) ?? throw new VtsError("CStServerException", 51, "no user " + u.ID);
                    old.FullName = u.FullName; old.Email = u.Email; old.Name = u.Name;
                    if (u.Password != null) old.Password = u.Password;
                    if (s.Store.IsAdmin(s.User)) { old.Groups = u.Groups; old.Suspended = u.Suspended; old.FixedLicense = u.FixedLicense; }
                    r.Int(old.ID);
                }
            });
            // SRVR_CMD_DROP_USER
            // SRVR_CMD_GET_USERS_AND_GROUPS: kind 1 the users, else the groups; ids, names, whether each is current.
            On(0, 2001, (s, q, r) =>
            {
                bool users = q.Int() == 1;
                r.IntArray(users ? s.Store.Users.Select(u => u.ID).ToList() : s.Store.Groups.Select(g => g.ID).ToList());
                r.StrArray(users ? s.Store.Users.Select(u => u.Name).ToList() : s.Store.Groups.Select(g => g.Name).ToList());
                r.IntArray(users ? s.Store.Users.Select(u => u.Suspended ? 0 : 1).ToList() : s.Store.Groups.Select(g => 1).ToList());
            });
            On(0, 2026, (s, q, r) =>
            {
                s.RequireAdmin();
                int id = q.Int();
                s.Store.Users.RemoveAll(u => u.ID == id && u.ID != s.User.ID);
            });
            // SRVR_CMD_GET_GROUP_INFO: every group (-1, with a count) or one.
            On(0, 2021, (s, q, r) =>
            {
                int id = q.Int();
                var list = s.Store.Groups.Where(g => id == -1 || g.ID == id).ToList();
                if (id == -1) r.Int(list.Count);
                else if (list.Count == 0) throw new VtsError("CStServerException", 51, "no group " + id);
                foreach (var g in list) r.Int(g.ID).Int(g.ParentID).Int(0).Str(g.Name).Str(g.Description);
            });
            // SRVR_CMD_ADD_EDIT_GROUP_INFO: 1 add, 2 edit; administrators only.
            On(0, 2022, (s, q, r) =>
            {
                int mode = q.Int();
                s.RequireAdmin();
                var g = new Group { ID = q.Int(), ParentID = q.Int() };
                q.Int();
                g.Name = q.Str();
                g.Description = q.Str() ?? "";
                if (mode == 1)
                {
                    if (s.Store.Groups.Any(x => x.Name == g.Name)) throw new VtsError("CStServerException", 62, "a group named " + g.Name + " exists");
                    g.ID = s.Store.NextGroupId++;
                    s.Store.Groups.Add(g);
                    r.Int(g.ID);
                }
                else
                {
                    var old = s.Store.Groups.FirstOrDefault(x => x.ID == g.ID) ?? throw new VtsError("CStServerException", 51, "no group " + g.ID);
                    old.Name = g.Name; old.Description = g.Description; old.ParentID = g.ParentID;
                    r.Int(old.ID);
                }
            });
            // SRVR_CMD_DROP_GROUP
            On(0, 2023, (s, q, r) =>
            {
                s.RequireAdmin();
                int id = q.Int();
                if (id <= 2) throw new VtsError("CStServerException", 63, "a built-in group cannot be dropped");
                s.Store.Groups.RemoveAll(g => g.ID == id);
                foreach (var u in s.Store.Users) u.Groups.Remove(id);
            });
            // SRVR_CMD_GET_GROUP_MEMBERS: for every group (-1, with a count) or one: id, parent, member user ids.
            On(0, 2060, (s, q, r) =>
            {
                int id = q.Int();
                var list = s.Store.Groups.Where(g => id == -1 || g.ID == id).ToList();
                if (id == -1) r.Int(list.Count);
                foreach (var g in list) r.Int(g.ID).Int(g.ParentID).IntArray(s.Store.Users.Where(u => u.Groups.Contains(g.ID)).Select(u => u.ID).ToList());
            });
            // SRVR_CMD_GET_LICENSE_INFO: fixed and floating licences, in use as the server counts them.
            On(0, 1024, (s, q, r) =>
            {
                int fixedUsed = s.Store.Users.Count(u => u.FixedLicense);
                r.Int(s.Store.FixedLicenses).Int(Math.Max(0, s.Store.FixedLicenses - fixedUsed));
                r.Int(s.Store.FloatingLicenses).Int(Math.Max(0, s.Store.FloatingLicenses - s.Store.FloatingInUse));
                r.Counted(new byte[0]);
            });
            // SRVR_CMD_GET_USER_PERSONAL_INFO: the logged-on user's own account.
            On(0, 2011, (s, q, r) =>
            {
                var u = s.User;
                r.Int(u.ID).Str(u.FullName).Str(u.Email).Str("").Str("").Str("").Str("").Str("").Str(u.Name);
                r.Counted(Mangle(u.Password));
                r.Int(0);
            });
        }
    }
}
