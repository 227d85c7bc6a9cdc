namespace com.quavavio.starteam {
    using System.ComponentModel;
    using com.quavavio.starteam.vts.comm;
    
    /// <summary>
    /// Reads the folder tree of a view. The request names the view; the reply is the tree in
    /// pre-order: each folder as Folder.read takes it (ID, name, working folder, exclude flags,
    /// exclude spec), followed by the number of its subfolders. Folders already known by ID in
    /// the given table are reused (see Folder.read); directory overrides apply as the
    /// FolderTreeReaderImpl reads them.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(32)]
    internal partial class View_Cmd_GetFolders : CmdMacroProjectSpecificCommand {
        [com.ms.vjsharp.cor.JavaFlags(26)]
        private static CommandRoute m_route;
        private View m_view;
        private FolderTreeReaderImpl m_reader;
        private Folder m_rootFolder;
        
        /// <summary> Returns the root folder of the view, with its whole tree below it.</summary>
        public static Folder execute(Server server, View view, java.util.Hashtable folders) {
            View_Cmd_GetFolders cmd = new View_Cmd_GetFolders(server, view, folders);
            cmd.execute();
            return cmd.m_rootFolder;
        }
        
        public View_Cmd_GetFolders(Server server, View view, java.util.Hashtable folders) : base(server, view) {
            InitBlock();
            m_view = view;
            m_reader = new FolderTreeReaderImpl(server, view, folders);
        }
        
        public virtual Folder getRootFolder() {
            return m_rootFolder;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        protected internal override bool isRetrySupported() {
            return true;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        protected internal override void push(Command cmd) {
            cmd.writeInt(m_view.getViewID());
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        protected internal override void pop(Command cmd) {
            m_reader.start();
            m_rootFolder = readTree(cmd);
            m_reader.end();
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        private Folder readTree(Command cmd) {
            Folder folder = m_reader.readFolder(cmd);
            int nSubFolders = cmd.readInt();
            Folder[] subFolders = new Folder[nSubFolders < 0 ? 0 : nSubFolders];
            for (int i = 0; i < subFolders.Length; i++)
                subFolders[i] = readTree(cmd);
            folder.setChildren(subFolders);
            return folder;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        internal override CommandRoute getCommandRoute() {
            return m_route;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32770)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private void InitBlock() {
            m_view = null;
            m_reader = null;
            m_rootFolder = null;
        }
    }
}
