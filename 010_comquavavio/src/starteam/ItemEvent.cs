using System.ComponentModel;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using java.util;

namespace com.quavavio.starteam
{
	/// <summary>
	/// Describes a change to an item, holding the old and the new version of the item.
	/// </summary>
	public partial class ItemEvent : EventObject
	{
		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
		private void InitBlock()
		{
			m_oldItem = null;
			m_newItem = null;
		}

		/// <summary>
		/// Find out the new Item for this item event. Only one of the new or old Item is
		/// guaranteed to be non-null.
		/// </summary>
		public virtual Item getNewItem()
		{
			return m_newItem;
		}
		
		/// <summary>
		/// Find out the old Item for this item event. Only one of the new or old Item is
		/// guaranteed to be non-null.
		/// </summary>
		/// <returns>The old Item or null if the Item has been added to the specified
		/// Folder</returns>
		public virtual Item getOldItem()
		{
			return m_oldItem;
		}
		
		/// <summary>
		/// Convert the event to a string that can be displayed for debug
		/// purposes.
		/// </summary>
		public override System.String ToString()
		{
			// The new item is preferred; the old one is shown only for events without a new item.
			Item itemToShow = getNewItem();
			if (itemToShow == null)
			{
				itemToShow = getOldItem();
			}
			return toString("ItemEvent", itemToShow);
		}
		
		/// <summary>
		/// Debug text shared by the item events: the prefix, then the item's type and ID, e.g.
		/// ItemEvent(File, 42).
		/// </summary>
		internal static System.String toString(System.String prefix, Item item)
		{
			if (item == null)
				return prefix + "(null)";
			return prefix + "(" + item.getType().getDisplayName() + ", " + item.getItemID() + ")";
		}
		
		/// <summary>
		/// The event source is the new item, or the old item when there is no new one, so the
		/// source is the one that is not null.
		/// </summary>
		internal ItemEvent(Item oldItem, Item newItem) : base((newItem == null)?oldItem:newItem)
		{
			InitBlock();
			m_oldItem = oldItem;
			m_newItem = newItem;
		}
	}
}
