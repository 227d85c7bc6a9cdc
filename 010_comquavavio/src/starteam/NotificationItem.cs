using System;
namespace com.quavavio.starteam
{
	
	/// <summary> An item that is being included in a notification event.
	/// </summary>
	public partial class NotificationItem
	{
		/// <summary> Returns the view which contains this event.</summary>
		public virtual View getView()
		{
			return m_view;
		}
		
		/// <summary> Returns the type of event that occurred.</summary>
		public virtual Type getType()
		{
			return m_type;
		}
		
		/// <summary> Returns the item id for this event.</summary>
		public virtual int getItemID()
		{
			return m_itemID;
		}
		
		/// <summary> Returns the parent item for this event.</summary>
		public virtual int getParentFolderItemID()
		{
			return m_parentFolderID;
		}
		
		/// <summary> Returns the object id for this event.
		/// The object ID is used to distinguish the same item between views.
		/// For instance, Folder ItemID:5 exists in both the MPX and BMPX views,
		/// therefore they must use a different object id to have a separate cache.
		/// </summary>
		/// <returns> id
		/// </returns>
		public virtual int getItemObjectID()
		{
			// The object ID tells apart the same item ID across different views.
			return m_objectID;
		}
		
        [com.ms.vjsharp.cor.JavaFlags(0)]

		internal NotificationItem(View view, Type type, int itemID, int folderID, int objectID)
		{
            NotificationItem self = this;
            self.initFields();

			m_view = view;
			m_type = type;
			m_itemID = itemID;
			m_parentFolderID = folderID;
			m_objectID = objectID;
		}
		
		public override System.String ToString()
		{
			return "[itemID=" + m_itemID + ", folderItemID=" + m_parentFolderID + ", objectID=" + m_objectID + "]";
		}
		
		private int m_itemID;
		private int m_parentFolderID;
		private int m_objectID;
        [com.ms.vjsharp.cor.JavaFlags(32770)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]

		private void  initFields()
		{
			// -1 marks an ID that was not supplied.
			m_itemID = - 1;
			m_parentFolderID = - 1;
			m_objectID = - 1;
			
			m_view = null;
			m_type = null;
		}
	}
}
