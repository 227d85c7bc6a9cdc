/*
 * Sorts an ItemList in place by several properties through MergeSort, which drives it via the
 * MergeSortCollection callbacks. sort copies the items into a scratchpad and builds one
 * PropertySortCollection column per GroupSortInfo. Every move on the list (swap, copy back, save
 * to and restore from the scratchpad) is repeated on each column, so column values stay aligned
 * with their items. Comparisons go column by column and the first nonzero result decides, which
 * makes earlier sort entries the primary keys.
 */
using com.ms.vjsharp.@lang;
using com.quavavio.util;
using java.lang;
namespace com.quavavio.starteam
{
	using MergeSortCollection = com.quavavio.starteam.MergeSort.MergeSortCollection;
	[com.ms.vjsharp.cor.JavaFlags(32)]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavavio/starteam/MergeSort+MergeSortCollection;")]
	internal partial class ItemListSortCollection : MergeSortCollection
	{
		private int m_length;

		private ItemList m_items;

		private PropertySortCollection[] m_data;

		public ItemListSortCollection(ItemList items)
		{
			m_items = items;
			// sort sets the length again, since the list can change between construction and
			// sorting.
			m_length = m_items.size();
		}

		public virtual void sort(GroupSortInfo[] sortInfo)
		{
			if (m_items == null)
			{
				return;
			}
			int itemCount = m_items.size();
			// Empty lists return early; createColumn reads item 0, which an empty list does not
			// have.
			if (itemCount == 0)
			{
				return;
			}
			m_length = itemCount;
			ItemListSortCollection scratchOwner = this;
			int scratchLength;
			if ((scratchLength = itemCount) >= 0)
			{
			}
			else
			{
				throw new NegativeArraySizeException();
			}
			scratchOwner.m_scratchpad = new Item[scratchLength];
			for (int i = 0; i < itemCount; i++)
			{
				// getAt may first load missing values for the list's own properties.
				m_scratchpad[i] = m_items.getAt(i);
			}
			ItemListSortCollection dataOwner = this;
			int columnCount;
			if ((columnCount = sortInfo.Length) >= 0)
			{
			}
			else
			{
				throw new NegativeArraySizeException();
			}
			dataOwner.m_data = new PropertySortCollection[columnCount];
			for (int i = 0; i < sortInfo.Length; i++)
			{
				m_data[i] = createColumn(m_items, sortInfo[i]);
			}
			// The columns must exist before this call, since every callback below walks m_data.
			MergeSort.sort(this);
		}

		public virtual int length()
		{
			return m_length;
		}

		public virtual void swap(int x, int y)
		{
			Item temp = m_items.getAt(x);
			m_items.setAt(m_items.getAt(y), x);
			m_items.setAt(temp, y);
			for (int i = 0; i < m_data.Length; i++)
			{
				m_data[i].swap(x, y);
			}
		}

		public virtual void copySequence(int pos, int len)
		{
			for (int i = pos; i < pos + len; i++)
			{
				m_items.setAt(m_scratchpad[i], i);
			}
			for (int k = 0; k < m_data.Length; k++)
			{
				m_data[k].copySequence(pos, len);
			}
		}

		public virtual void setFromScratchpad(int src, int dest)
		{
			m_items.setAt(m_scratchpad[src], dest);
			for (int i = 0; i < m_data.Length; i++)
			{
				m_data[i].setFromScratchpad(src, dest);
			}
		}

		public virtual void saveToScratchpad(int dest, int src)
		{
			// Stores the item at list position dest into scratchpad slot src, with the parameter
			// names as they stand.
			m_scratchpad[src] = m_items.getAt(dest);
			for (int i = 0; i < m_data.Length; i++)
			{
				m_data[i].saveToScratchpad(dest, src);
			}
		}

		public virtual int compareScratchpad(int x, int y)
		{
			for (int i = 0; i < m_data.Length; i++)
			{
				// Example: with keys A then B, items equal on A are ordered by B; the result is 0
				// only when every column ties.
				int result = m_data[i].compareScratchpad(x, y);
				if (result != 0)
				{
					return result;
				}
			}
			return 0;
		}

		public virtual int compare(int x, int y)
		{
			for (int i = 0; i < m_data.Length; i++)
			{
				int result = m_data[i].compare(x, y);
				if (result != 0)
				{
					return result;
				}
			}
			return 0;
		}

		private static PropertySortCollection createColumn(ItemList items, GroupSortInfo info)
		{
			// Every column takes its Property from the first item's type, so all items are read
			// with that type's property definitions.
			Property prop = items.getAt(0).getType().propertyForPID(info.getPropertyID());
			// Picks the column class by type code. The first group of codes goes to a text or
			// integer column depending on isByTextValue. Code 0 and unknown codes report
			// internalError and return null.
			switch (prop.getTypeCode())
			{
				case 3:
				case 4:
				case 2:
				case 10:
				{
					if (info.isByTextValue())
					{
						return new TextCollection(items, info, prop);
					}
					else
					{
						return new IntCollection(items, info, prop);
					}
				}

				case 5:
				{
					return new IntCollection(items, info, prop);
				}

				case 1:
				{
					return new IntCollection(items, info, prop);
				}

				case 6:
				{
					return new DoubleCollection(items, info, prop);
				}

				case 8:
				{
					return new TextCollection(items, info, prop);
				}

				case 7:
				{
					return new TimeCollection(items, info, prop);
				}

				case 9:
				{
					return new ByteArrayCollection(items, info, prop);
				}

				case 11:
				{
					return new IntArrayCollection(items, info, prop);
				}

				case 0:
				{
					Assert.internalError("ItemListSortCollection.createColumn(), prop.getTypeCode()=" + prop.getTypeCode());
					break;
				}

				default:
				{
					Assert.internalError("ItemListSortCollection.createColumn(), prop.getTypeCode()=" + prop.getTypeCode());
					break;
				}
			}
			return null;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")][com.ms.vjsharp.cor.JavaFlags(32772)]
		protected internal virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
