/*
 * Creates a folder and its whole subfolder tree on the server in one command. The constructor
 * flattens the tree into a depth-first preorder list. push writes the parent's item ID and the
 * root folder's details, then each flattened name and each folder's subfolder count in that order.
 * pop assigns the returned IDs back to the folders by position.
 */
namespace com.quavavio.starteam
{
	using com.quavavio.starteam.vts.comm;
	using com.quavavio.starteam.vts.pickle;
	using java.util;

	/// <summary>Use the FOLDER_ADD2 command to create a new folder.</summary>
	internal class CmdAddFolders : CommandMacro
	{
		private Folder m_folder;
		private Vector m_flattenedFolders = new Vector();
		
		public CmdAddFolders(Folder folder)
		{
			this.m_folder = folder;
			flattenFolders(this.m_folder);
		}

		// CommandMacro
		protected internal override bool isRetrySupported()
		{
			return base.isRetrySupportedForEditCommand();
		}

		// CommandMacro
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}

		// Command
		protected internal override void push(Command cmd)
		{
			cmd.writeInt(this.m_folder.getParentFolder().getItemID());
			cmd.writeString(this.m_folder.getName());
			cmd.writeString(this.m_folder.getDefaultPathFragment());
			cmd.writeString((this.m_folder.getDescription() != null) ? this.m_folder.getDescription() : "");

			cmd.writeInt(this.m_flattenedFolders.size());
			for (int i = 0; i < this.m_flattenedFolders.size(); i++)
			{
				cmd.writeString(((Folder)this.m_flattenedFolders.elementAt(i)).getName());
			}
		
			// Write the number of subfolders for each folder
			cmd.writeInt(this.m_flattenedFolders.size());
			// The counts let the tree be rebuilt from the preorder list: root A with children B
			// and C gives names A,B,C and counts 2,0,0.
			for (int i = 0; i < this.m_flattenedFolders.size(); i++)
			{
				cmd.writeInt(((Folder)m_flattenedFolders.elementAt(i)).getSubFolderCount());
			}
		}

		// Command
		protected internal override void pop(Command cmd)
		{
			int count = cmd.readInt();
			// IDs are matched to folders only by position, so the reply count must equal the
			// flattened count.
			if (count != m_flattenedFolders.size())
			{
				com.quavavio.util.Assert.internalError("CmdAddFolders.pop(), count=" + count + ", m_flattenedFolders.size()=" + m_flattenedFolders.size() + ".");
			}

			for (int i = 0; i < count; i++)
			{
				int id = cmd.readInt();
				((Folder)m_flattenedFolders.elementAt(i)).setItemID(id);
			}
		}

		/// <summary>
		/// Adds each folder before recursing into its subfolders, so a parent always precedes its
		/// descendants.
		/// </summary>
		private void flattenFolders(Folder folder)
		{
			this.m_flattenedFolders.addElement(folder);
			Folder[] subfolders = folder.getSubFolders();
			for (int i = 0; i < subfolders.Length; i++)
			{
				flattenFolders(subfolders[i]);
			}
		}
		

		private static CommandRoute m_route = new CommandRoute(
			new short[] { CommandCodes.Method.CMD_CL_FOLDER_ADD2,
				CommandCodes.Response.RSP_SV_FOLDER_LIST });
	}
}
