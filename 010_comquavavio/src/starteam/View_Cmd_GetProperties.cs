namespace com.quavavio.starteam {
    using System.ComponentModel;
    using com.quavavio.starteam.vts.comm;
    
    /// <summary>
    /// Reads the properties of one view into the view's own data object, in the way
    /// Project_Cmd_GetProperties does for a project: the request names the view, the reply is the
    /// property header list and then the property matrix, whose single row has the view's ID.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(32)]
    internal partial class View_Cmd_GetProperties : CommandMacro {
        [com.ms.vjsharp.cor.JavaFlags(26)]
        private static CommandRoute m_route;
        private View m_view;
        private com.quavavio.starteam.vts.pickle.PropertyInfo[] m_header;
        private Server m_server;
        
        public static void execute(Server s, View view) {
            View_Cmd_GetProperties cmd = new View_Cmd_GetProperties(s, view);
            // The request goes with the project's view session, as the project's own properties
            // do; the view need not be open.
            Project p = view.getProject();
            cmd.execute(s.useConnection(), s.getSession().getID(), p.getViewSessionID(), s.getComponentID(ServerComponentInfo.PROJECT));
        }
        
        public View_Cmd_GetProperties(Server server, View view) {
            InitBlock();
            m_server = server;
            m_view = view;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        protected internal override bool isRetrySupported() {
            // Always retryable, since only reading happens.
            return true;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        protected internal override void push(Command cmd) {
            cmd.writeInt(m_view.getViewID());
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        [com.ms.vjsharp.cor.JavaFlags(4)]
        protected internal override void pop(Command cmd) {
            m_header = com.quavavio.starteam.vts.pickle.PropertyInfo.readPropertyList(cmd);
            java.util.Hashtable dataMap = new java.util.Hashtable();
            TypedResource_Data data = ((TypedResource) m_view).getData();
            dataMap.put((System.Object) new java.lang.Integer(m_view.getViewID()), (System.Object) data);
            Type vtype = m_server.typeForName(m_server.getTypeNames().VIEW);
            TypedResource_VariantMatrix_Marshaler marshaler = new TypedResource_VariantMatrix_Marshaler(vtype, dataMap);
            VariantMatrix_Reader.read(cmd, marshaler);
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        internal override CommandRoute getCommandRoute() {
            return m_route;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32770)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private void InitBlock() {
            m_header = null;
            m_view = null;
            m_server = null;
        }
    }
}
