/*
 * Asks the server to share an existing folder under a new parent folder and keeps the ID the
 * server returns for the share. The base command is bound to the server and view of the new
 * parent, while push describes the source folder's view; after the round trip, pop stores the
 * returned ID for getSharedID.
 */
namespace com.quavavio.starteam
{
    using Command = com.quavavio.starteam.vts.comm.Command;
    using CommandRoute = com.quavavio.starteam.vts.comm.CommandRoute;
    using IOException = System.IO.IOException;
    
    
    internal class CmdShareFolder : CmdMacroProjectSpecificCommand
    {
        private Folder m_folder;
        private Folder m_newParentFolder;
        
        private Server m_server;
        
        private int m_sharedID;
        
        protected internal static CommandRoute m_route;
        
        public CmdShareFolder(Folder folder, Folder newParentFolder) : 
                base(((Item)(newParentFolder)).getServer(), ((Item)(newParentFolder)).getView())
        {
            // This is the same server passed to the base constructor; it is kept so push can write
            // its repository ID.
            this.m_server = ((Item)(newParentFolder)).getServer();
            this.m_folder = folder;
            this.m_newParentFolder = newParentFolder;
        }
        
        internal override CommandRoute getCommandRoute()
        {
            return m_route;
        }
        
        protected internal override bool isRetrySupported()
        {
            return this.isRetrySupportedForEditCommand();
        }
        
        protected internal override void push(Command cmd)
        {
            // The view written here belongs to the source folder, not to the new parent's view
            // that the base was built with.
            View parentView = ((Item)(this.m_folder)).getView();
            cmd.writeGUID(this.m_server.getRepositoryID());
            cmd.writeInt(parentView.getViewID());
            parentView.getConfiguration().writeGuts(cmd);
            cmd.writeInt(((Item)(this.m_folder)).getItemID());
            cmd.writeInt(((Item)(this.m_newParentFolder)).getItemID());
        }
        
        /// <summary>
        /// Valid only after pop has run; before that it holds the default 0.
        /// </summary>
        public virtual int getSharedID()
        {
            return this.m_sharedID;
        }
        
        protected internal override void pop(Command cmd)
        {
            this.m_sharedID = cmd.readInt();
        }
    }
}
