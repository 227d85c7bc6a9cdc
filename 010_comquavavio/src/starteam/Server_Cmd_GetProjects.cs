namespace com.quavavio.starteam {
    using System.ComponentModel;
    using com.quavavio.starteam.vts.comm;
    using Assert = com.quavavio.util.Assert;
    
    /// <summary>
    /// Fetches the server's project list (IDs and names) and brings a project collection up to
    /// date with it: projects already held are renamed where needed, the others are added.
    /// Servers from revision 66 on take the secure form of the command, with the session.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(32)]
    internal partial class Server_Cmd_GetProjects : CommandMacro {
        [com.ms.vjsharp.cor.JavaFlags(26)]
        private static CommandRoute m_routePublic = new CommandRoute(Command.CMDFLAG_PUBLIC_SERVER_COMMAND, 0, com.quavavio.starteam.vts.commands.ServerCommands.SRVR_CMD_GET_PROJECT_LIST, "SRVR_CMD_GET_PROJECT_LIST");
        [com.ms.vjsharp.cor.JavaFlags(26)]
        private static CommandRoute m_routeSecure = new CommandRoute(Command.CMDFLAG_SECURE_SERVER_COMMAND, 0, com.quavavio.starteam.vts.commands.ServerCommands.SRVR_CMD_GET_PROJECT_LIST, "SRVR_CMD_GET_PROJECT_LIST");
        private bool m_bUseSecureCommand;
        private Project_CacheRefCollection m_projects;
        private int[] m_ids;
        private System.String[] m_names;
        
        public static void execute(Server s, Project_CacheRefCollection projects) {
            // The threshold decides both the route (see getCommandRoute) and whether a session ID
            // goes with the request, so the two always agree. Below revision 66 no session ID is
            // sent.
            bool secure = s.getRevisionLevel() >= 66;
            Server_Cmd_GetProjects cmd = new Server_Cmd_GetProjects(secure, projects);
            cmd.execute(s.useConnection(), !secure ? null : s.getSession().getID(), 0, 0);
        }
        
        public Server_Cmd_GetProjects(bool bUseSecureCommand, Project_CacheRefCollection projects) {
            InitBlock();
            m_bUseSecureCommand = bUseSecureCommand;
            m_projects = projects;
        }
        
        public virtual int[] getIDs() {
            return m_ids;
        }
        
        public virtual System.String[] getNames() {
            return m_names;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        internal override CommandRoute getCommandRoute() {
            return !m_bUseSecureCommand ? m_routePublic : m_routeSecure;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        protected internal override bool isRetrySupported() {
            return true;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        protected internal override void push(Command aCmd) {
        }
        
        /// <summary>
        /// The reply is the project IDs and the project names, in the same order.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        protected internal override void pop(Command aCmd) {
            m_ids = aCmd.readIntArray();
            m_names = aCmd.readStringArray();
            // IDs and names are paired by index, so their lengths must match.
            if (m_ids.Length != m_names.Length)
                Assert.internalError("Server_Cmd_GetProjects.pop(), ids=" + m_ids.Length + ", names=" + m_names.Length);
            // Without a collection, the command only records the reply for getIDs and getNames.
            if (m_projects == null)
                return;
            // Resolving may reorder the IDs (the held projects first), so names go by ID.
            java.util.Hashtable names = new java.util.Hashtable();
            // If an ID comes twice, put keeps the later name.
            for (int k = 0; k < m_ids.Length; ++k)
                names.put(new java.lang.Integer(m_ids[k]), m_names[k]);
            // A copy is resolved, so getIDs still returns the server's order.
            int[] ids = (int[]) m_ids.Clone();
            java.util.Vector projectsInCache = m_projects.getRefs();
            ReferenceFactoryCache.resolveReferencesToIDs(projectsInCache, ids, null);
            // After resolving, the first projectsInCache.size() IDs are the held projects and the
            // rest are new. For example, with 5 IDs and 2 held projects, ids[0..1] are updated and
            // ids[2..4] are added.
            for (int i = 0; i < projectsInCache.size(); ++i)
                m_projects.updateProject(ids[i], (System.String) names.get(new java.lang.Integer(ids[i])));
            for (int j = projectsInCache.size(); j < ids.Length; ++j)
                m_projects.addProject(ids[j], (System.String) names.get(new java.lang.Integer(ids[j])));
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32770)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private void InitBlock() {
            m_bUseSecureCommand = false;
            m_projects = null;
            m_ids = null;
            m_names = null;
        }
    }
}
