// Stands in for the version-control server: one client connection's session and the command dispatch.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace VtsServer
{
    /// <summary>The state of one client connection and the table of the commands it answers.</summary>
    internal sealed partial class Session
    {
        internal const short Revision = 100;
        internal const string ApiRevision = "1.19";
        internal const string Build = "10.0.0.1";

        internal readonly Store Store;
        internal bool Closed;
        internal byte[] ClientId;
        internal int LoginId;
        internal User User;
        private Request m_req;
        private Reply m_rep;

        private static readonly Dictionary<long, Action<Session, Request, Reply>> s_handlers = new Dictionary<long, Action<Session, Request, Reply>>();

        internal Session(Store store)
        {
            Store = store;
        }

        private static long Key(int service, int command) => ((long)(uint)service << 16) | (uint)command;

        internal static void On(int service, int command, Action<Session, Request, Reply> handler)
        {
            s_handlers[Key(service, command)] = handler;
        }

        static Session()
        {
            RegisterLogon();
            RegisterCatalogCommands();
            RegisterItemCommands();
            RegisterLabelCommands();
            RegisterLinkCommands();
            RegisterPromotionCommands();
            RegisterRightsCommands();
            RegisterViewCommands();
            RegisterBrowse();
            RegisterFiles();
            RegisterWork();
            RegisterAdmin();
            RegisterReadStatus();
            RegisterCatalogSets();
        }

        static partial void RegisterBrowse();
        static partial void RegisterFiles();
        static partial void RegisterWork();
        static partial void RegisterAdmin();
        static partial void RegisterReadStatus();
        static partial void RegisterCatalogSets();

        internal void Handle(Request req, Reply rep)
        {
            m_req = req;
            m_rep = rep;
            Program.Log("cmd service=0x" + req.Service.ToString("x") + " id=" + req.CommandId + " target=" + req.Target + " bytes=" + req.Remaining);
            if (!s_handlers.TryGetValue(Key(req.Service, req.CommandId), out var h))
            {
                Console.Error.WriteLine("VtsServer: no handler for service=0x" + req.Service.ToString("x") + " command=" + req.CommandId);
                throw new VtsError("CStServerException", 2, "command " + req.CommandId + " of service 0x" + req.Service.ToString("x") + " is not supported");
            }
            if (req.Flags < 0 || (req.Flags & 0x40000000) != 0)
            {
                // Secure commands need a logged-on user.
                if (User == null) throw new VtsError("CStSecurityException", 10004, "not logged on");
            }
            h(this, req, rep);
            if (req.Remaining != 0)
                Program.Log("  (" + req.Remaining + " request bytes left unread: " + BitConverter.ToString(req.Data, req.Pos) + ")");
        }

        internal void End()
        {
            lock (Store)
            {
                if (User != null && !User.FixedLicense) Store.FloatingInUse--;
                User = null;
            }
        }

        internal static bool Api(int minor) => minor <= 19;

        private static void RegisterLogon()
        {
            // SRVR_CMD_GET_SERVER_PARAMS
            On(0, 3, (s, q, r) =>
            {
                r.Int(Revision).Guid(s.Store.ServerGuid).Str(Build).Str("VtsServer (stand-in)").Str(ApiRevision);
            });
            // SRVR_CMD_SERVER_CONNECT
            On(0, 4, (s, q, r) =>
            {
                q.Guid();
                q.Str();
                q.Str();
                q.Locale();
                q.Str();
                s.ClientId = Guid.NewGuid().ToByteArray();
                r.Guid(s.ClientId);
            });
            // SRVR_CMD_GET_REQUIRED_ENCRYPTION_LEVEL: none.
            On(0, 2, (s, q, r) => r.Int(0));
            // SRVR_CMD_GET_SESSION_TAG
            On(0, 1, (s, q, r) => r.Int(1));
            // SRVR_CMD_BEGIN_LOGIN
            On(0, 10, (s, q, r) =>
            {
                s.LoginId = s.Store.NextLoginId++;
                r.Int(s.LoginId);
            });
            // SRVR_CMD_SERVER_LOGIN (revision 100 form)
            On(0, 14, (s, q, r) =>
            {
                int loginId = q.Int();
                string name = q.Str();
                byte[] mangled = q.Counted();
                string password = Demangle(mangled);
                User u = s.Store.FindUser(name);
                if (u == null) throw new VtsError("CStSecurityException", 10001, "Logon failed: unknown user " + name);
                if (u.Password != password) throw new VtsError("CStSecurityException", 10002, "Logon failed: wrong password for " + name);
                if (u.Suspended) throw new VtsError("CStSecurityException", 10001, "Logon failed: account suspended");
                s.User = u;
                u.LogOnCount++;
                if (!u.FixedLicense) s.Store.FloatingInUse++;
                r.Int(u.ID);
                r.Counted(new byte[] { 0, 0, 0 });
                r.Counted(Program.ProductCodes);
            });
            // SRVR_CMD_RELEASE_CLIENT
            On(0, 1021, (s, q, r) => { s.End(); });
        }

        /// <summary>The client sends a password as 128 bytes: its UTF-8 bytes then 0xff fill, each xor its length.</summary>
        internal static string Demangle(byte[] m)
        {
            if (m == null || m.Length != 128) return m == null ? "" : Encoding.UTF8.GetString(m);
            int len = (m[127] ^ 0xff) & 0xff;
            byte[] b = new byte[len];
            for (int i = 0; i < len; i++) b[i] = (byte)(m[i] ^ len);
            return Encoding.UTF8.GetString(b);
        }
    }
}
namespace VtsServer
{
    internal sealed partial class Session
    {

        private static void RegisterCatalogCommands()
        {
            // PROJ_CMD_CATALOG_LOADREGISTEREDCLASSES
            On(0x60000, 1154, (s, q, r) =>
            {
                r.Int(Catalog.Types.Count);
                foreach (var t in Catalog.Types) r.Str(t.Table).Int(t.ClassID);
            });
            // PROJ_CMD_REFRESH_CLASS_INFO: the target is the class id.
            On(0x50000, 1160, (s, q, r) =>
            {
                q.Double();
                int flag = q.Int();
                var t = Catalog.ByClassID(q.Target) ?? throw new VtsError("CStProjectManagerException", 51, "no class " + q.Target);
                r.Double(Ole.Now());
                r.Str(t.Name);
                Catalog.WriteTranslation(r, t.Name);
                r.Int(t.Props.Count);
                foreach (var p in t.Props)
                {
                    r.Int(p.ID);
                    Catalog.WritePropertyInfo(r, t, p);
                }
            });
            // SRVR_CMD_GET_COMPONENT_LIST
            On(0, 2050, (s, q, r) =>
            {
                var comps = Catalog.ComponentList;
                r.Int(comps.Count);
                foreach (var t in comps) r.Guid(t.ComponentGuid);
                r.Int(comps.Count);
                foreach (var t in comps) r.Int(t.ClassID);
            });
        }
    }
}
