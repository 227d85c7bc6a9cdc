/*
 * Rebuilds the chain of folders above an item. push sends the item ID. pop reads the folder IDs
 * and links new Folder objects from parent to child in the item's server and view. getFolder
 * returns the deepest folder, whose parent links lead back to the root.
 */
using com.ms.vjsharp.cor;
using com.quavavio.starteam.vts.comm;

namespace com.quavavio.starteam
{
	internal class CmdGetParentFolders : CommandMacro
	{
		private Item m_item;
		private Folder m_parentFolder;
		[JavaFlags(0x1a)]
		private static CommandRoute m_route;

		public CmdGetParentFolders(Item item)
		{
			this.m_item = item;
		}

		public virtual Folder getFolder()
		{
			return m_parentFolder;
		}

		[JavaFlags(0x4)]
		protected internal override bool isRetrySupported()
		{
			return true;
		}

		[JavaFlags(0x4)]
		protected internal override void push(Command cmd)
		{
			cmd.writeInt(m_item.getItemID());
		}

		[JavaFlags(0x4)]
		protected internal override void pop(Command cmd)
		{
			Folder folder = null;
			Folder parent = null;
			int count = cmd.readInt();
			int[] folderIDs = new int[count];

			// IDs arrive deepest first, so filling the array backwards puts the root at index 0;
			// for example, wire order 9, 5, 1 gives [1, 5, 9].
			for (int i = count - 1; i >= 0; i--)
			{
				folderIDs[i] = cmd.readInt();
			}

			// In that example, folder 1 gets a null parent, 5 gets 1 and 9 gets 5, and folder 9 is
			// kept as the result; with a count of zero the result is null.
			for (int j = 0; j < count; j++)
			{
				folder = new Folder(m_item.getServer(), m_item.getView());
				((Item) folder).setItemID(folderIDs[j]);
				folder.setParentFolder(parent);
				parent = folder;
			}
			this.m_parentFolder = folder;
		}

		[JavaFlags(0x4)]
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}
	}
}
