/*
 * Moves one folder under a new parent folder through the project-specific base. The base is built
 * from the new parent's server and view. push takes the repository ID, view ID and view
 * configuration from the moved folder's own view, then writes the item IDs of the old parent, the
 * folder and the new parent.
 */
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
using com.quavavio.util;

namespace com.quavavio.starteam
{
	internal partial class CmdMoveFolder : CmdMacroProjectSpecificCommand
	{
		private Folder m_folder;
		private Folder m_newParentFolder;
		public CmdMoveFolder(Folder folder, Folder newParentFolder) : base(((Item) newParentFolder).getServer(), ((Item) newParentFolder).getView())
		{
			m_server = ((Item) newParentFolder).getServer();
			m_folder = folder;
			m_newParentFolder = newParentFolder;
		}
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}
		protected internal override bool isRetrySupported()
		{
			return isRetrySupportedForEditCommand();
		}
		protected internal override void  push(Command cmd)
		{
			View view;
		
			view = ((Item) m_folder).getView();
			cmd.writeGUID(((Item) m_folder).getServer().getRepositoryID());
			cmd.writeInt(view.getViewID());
			view.getConfiguration().writeGuts(cmd);
			cmd.writeInt(((Item) m_folder.getParentFolder()).getItemID());
			cmd.writeInt(((Item) m_folder).getItemID());
			cmd.writeInt(((Item) m_newParentFolder).getItemID());
			// The trailing false boolean is written only when the server's revision level is at
			// least 69, so an older server gets the shorter layout.
			if (m_server.getRevisionLevel() >= 69)
				cmd.writeBoolean(false);
		}
		protected internal override void  pop(Command cmd)
		{
		}
		
		protected internal static CommandRoute m_route = CmdRoutes.m_viewOperation;
		private Server m_server;
	}
}
