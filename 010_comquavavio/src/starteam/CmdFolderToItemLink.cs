/*
 * Links an existing item into a folder within the item's view. push sends the repository ID, the
 * view ID, the view configuration and the folder ID, then a count of one followed by that item's
 * ID. pop expects one result and stores the new ID for getItemID.
 */
using com.quavavio.starteam.vts.comm;
using com.quavavio.util;
namespace com.quavavio.starteam
{
	internal class CmdFolderToItemLink:CommandMacro
	{
		private Folder m_folder;
		private Item m_item;
		private int m_newVMID;

		/// <summary> Command route for this command.</summary>
		private static CommandRoute m_route = new CommandRoute(CommandSet.FOL_SET, CommandType.FOL_ADD_ITEMLINK);

		public CmdFolderToItemLink(Folder folder, Item item)
		{
			m_item = item;
			m_folder = folder;
		}

		protected internal override bool isRetrySupported()
		{
			return this.isRetrySupportedForEditCommand();
		}

		public virtual int getItemID()
		{
			return m_newVMID;
		}

		protected internal override void push(Command cmd)
		{
			cmd.writeGUID(((Item)m_item).getServer().getRepositoryID());
			cmd.writeInt(((Item) m_item).getView().getViewID());
			((Item) m_item).getView().getConfiguration().writeGuts(cmd);
			cmd.writeInt(((Item) m_folder).getItemID());
			// The count of 1 describes the single item ID that follows; pop checks the reply
			// against the same count.
			cmd.writeInt(1);
			cmd.writeInt(((Item) m_item).getItemID());
		}

		protected internal override void pop(Command cmd)
		{
			int count = cmd.readInt();
			// Any count other than 1 is reported through Assert.internalError.
			if (count != 1)
			{
				com.quavavio.util.Assert.internalError("CmdFolderToItemLink.pop(), count=" + count + ".");
			}
			m_newVMID = cmd.readInt();
		}

		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}
	}
}
