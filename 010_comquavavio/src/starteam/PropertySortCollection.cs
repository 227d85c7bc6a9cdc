/*
 * Abstract base for merge-sorting an item list by one property. Subclasses supply the element
 * moves (swap, sequence copy, scratchpad save and restore) and the comparisons, while this class
 * holds the list, the group-sort info and a length fixed at construction. Grouping compares each
 * index with the one before it. A group's name joins the property's display name with the item's
 * display value.
 */
using System.ComponentModel;
using com.ms.win32;
using com.ms.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
namespace com.quavavio.starteam
{
	[JavaInterfaces(("1;com/quavavio/starteam/MergeSort+MergeSortCollection;")), JavaFlags(1056)]
	internal abstract partial class PropertySortCollection
		: MergeSort.MergeSortCollection
	{
		private ItemList m_items;
		private GroupSortInfo m_info;
		private int m_len;
		[JavaFlags(4)]
		protected internal bool m_bAscending;
		[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
		private void ctor_PropertySortCollection()
		{
			// Sorting is ascending unless a subclass clears m_bAscending, which it can read and
			// write directly.
			m_bAscending = true;
		}
		private PropertySortCollection()
		{
			this.ctor_PropertySortCollection();
		}
		public abstract void swap(int x, int y);
		public abstract void copySequence(int pos, int len);
		public abstract void setFromScratchpad(int nScratchpad, int nColl);
		public abstract void saveToScratchpad(int nColl, int nScratchpad);
		public abstract int compareScratchpad(int x, int y);
		public abstract int compare(int x, int y);
		public PropertySortCollection(ItemList items, GroupSortInfo info, Property prop)
		{
			this.ctor_PropertySortCollection();
			this.m_items = items;
			this.m_info = info;
			this.m_prop = prop;
			// The length is captured once, so items added to or removed from the list afterwards
			// are not reflected by length().
			this.m_len = items.size();
		}
		public virtual string getGroupName(int index)
		{
			return Res.formatKey(ResIDs.PROPERTY_DISPLAY_NAME_AND_VALUE_PAIR_FMT, new object[]
			{
				this.m_prop.getDisplayName(),
				this.getValueDisplay(index)
			});
		}
		public virtual bool sameForGrouping(int index)
		{
			// Compares with the previous position, so callers must pass an index of at least 1; a
			// result of 0 means both items fall in the same group.
			return this.compare(index, index - 1) == 0;
		}
		public virtual int length()
		{
			return this.m_len;
		}
		[JavaFlags(4)]
		protected internal virtual ItemList getItemList()
		{
			return this.m_items;
		}
		[JavaFlags(4)]
		protected internal virtual GroupSortInfo getGroupSortInfo()
		{
			return this.m_info;
		}
		[JavaFlags(4)]
		protected internal virtual Property getProperty()
		{
			return this.m_prop;
		}
		[JavaFlags(4)]
		protected internal virtual string getValueDisplay(int index)
		{
			// The text comes from the item at the given position in the list, through its own
			// display formatting of the property.
			Item item = this.m_items.getAt(index);
			return item.getDisplayValue(this.m_prop);
		}
		[JavaFlags(32772), JavaThrownExceptions(("1;java/lang/CloneNotSupportedException;"))]
		protected internal virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(32769)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
