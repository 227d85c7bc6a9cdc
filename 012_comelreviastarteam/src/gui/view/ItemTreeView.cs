using System;
namespace com.elrevia.starteam.gui.view
{
	using com.quavavio.starteam;
	using com.elrevia.starteam.gui.model;

	/// <summary>
	/// A tree view of folders and items: the text of a node is its item's primary descriptor, and
	/// its node type picks the icon by item kind and read state.
	/// </summary>
	public class ItemTreeView : TreeNodeView
	{
		/// <summary>
		/// Node-kind markers compared by reference, not by value.
		/// </summary>
		public static readonly System.Object TYPE_FOLDER = new System.Object();
		public static readonly System.Object TYPE_FOLDER_INVISIBLE = new System.Object();
		public static readonly System.Object TYPE_FILE = new System.Object();
		public static readonly System.Object TYPE_CR = new System.Object();
		public static readonly System.Object TYPE_REQ_READ = new System.Object();
		public static readonly System.Object TYPE_REQ_UNREAD = new System.Object();
		public static readonly System.Object TYPE_TOPIC_READ = new System.Object();
		public static readonly System.Object TYPE_TOPIC_UNREAD = new System.Object();
		public static readonly System.Object TYPE_RESPONSE_READ = new System.Object();
		public static readonly System.Object TYPE_RESPONSE_UNREAD = new System.Object();
		public static readonly System.Object TYPE_TASK_READ = new System.Object();
		public static readonly System.Object TYPE_TASK_UNREAD = new System.Object();
		public static readonly System.Object TYPE_SUBTASK_READ = new System.Object();
		public static readonly System.Object TYPE_SUBTASK_UNREAD = new System.Object();
		public static readonly System.Object TYPE_MSTASK_READ = new System.Object();
		public static readonly System.Object TYPE_MSTASK_UNREAD = new System.Object();
		public static readonly System.Object TYPE_MSSUBTASK_READ = new System.Object();
		public static readonly System.Object TYPE_MSSUBTASK_UNREAD = new System.Object();

		/// <summary>
		/// Accepts a tree node wrapping an item or an item itself; any other object, or null, gives
		/// null.
		/// </summary>
		private static Item itemOf(System.Object userObject)
		{
			if (userObject is ItemTreeNode)
				return ((ItemTreeNode) userObject).getItem();
			return userObject as Item;
		}

		public virtual System.String getText(System.Object userObject)
		{
			Item item = itemOf(userObject);
			// Non-item nodes show their own ToString text, and a null object shows as empty text.
			if (item == null)
				return userObject == null ? "" : userObject.ToString();
			return SDKDisplayNames.getItemPrimaryDisplay(item);
		}

		public virtual bool isBold(System.Object userObject)
		{
			return false;
		}

		public virtual System.Object getNodeType(System.Object userObject)
		{
			Item item = itemOf(userObject);
			if (item == null)
				return null;
			// Folders and files get one icon each, so read status is queried only for the kinds
			// tested after them.
			if (item is Folder)
				return TYPE_FOLDER;
			if (item is File)
				return TYPE_FILE;
			bool unread = item.getReadStatus() == item.getServer().getPropertyEnums().READ_STATUS_UNREAD;
			if (item is Topic)
			{
				// A topic with a positive parent topic ID is a response to another topic.
				if (((Topic) item).getParentTopic() > 0)
					return unread ? TYPE_RESPONSE_UNREAD : TYPE_RESPONSE_READ;
				return unread ? TYPE_TOPIC_UNREAD : TYPE_TOPIC_READ;
			}
			if (item is Task)
			{
				Task task = (Task) item;
				bool sub = task.getParentID() > 0;
				// A non-empty MS Project file name selects the MS Project icons; null and empty
				// both count as a plain task.
				if (task.getMSProjectFileName() != null && task.getMSProjectFileName().Length > 0)
					return sub ? (unread ? TYPE_MSSUBTASK_UNREAD : TYPE_MSSUBTASK_READ) : (unread ? TYPE_MSTASK_UNREAD : TYPE_MSTASK_READ);
				return sub ? (unread ? TYPE_SUBTASK_UNREAD : TYPE_SUBTASK_READ) : (unread ? TYPE_TASK_UNREAD : TYPE_TASK_READ);
			}
			if (SDKTypeUtils.isRequirement(item.getType()))
				return unread ? TYPE_REQ_UNREAD : TYPE_REQ_READ;
			// Every remaining item kind, including an unrecognised one, gets the change-request
			// icon with no read state.
			return TYPE_CR;
		}
	}
}
