/*
 * Holds one property's display strings for sorting an item list, lowercased when the sort is not
 * case-sensitive, in two parallel arrays: m_dest in the current order and m_scratchpad as a
 * working copy. Descending order comes from swapping the operands of compareTo rather than
 * negating its result.
 */
namespace com.quavavio.starteam
{
	//////////////////////////////////////////////////////////////////////////////
	
	[com.ms.vjsharp.cor.JavaFlags(32)]
	internal partial class TextCollection : PropertySortCollection
	{
		public TextCollection(ItemList items, GroupSortInfo info, Property prop) : base(items, info, prop)
		{
			m_bAscending = info.isAscending();
			int count = items.size();
			m_dest = new string[count];
			m_scratchpad = new string[count];
			for (int i = 0; i < count; i++)
			{
				string value = items.getAt(i).getDisplayValue(prop);
				if (!info.isCaseSensitive())
				{
					value = com.ms.vjsharp.lang.StringImpl.toLowerCase(value);
				}
				m_dest[i] = value;
				m_scratchpad[i] = value;
			}
		}
		public override void swap(int x, int y)
		{
			string temp = m_dest[x];
			m_dest[x] = m_dest[y];
			m_dest[y] = temp;
		}
		
		//////////////////////////////////////////////////////////
		
		public override void copySequence(int pos, int len)
		{
			// Copies positions pos through pos+len-1 from the scratchpad back into m_dest at the
			// same indices.
			java.lang.System.arraycopy((object)m_scratchpad, pos, (object)m_dest, pos, len);
		}
		
		//////////////////////////////////////////////////////////
		
		public override void setFromScratchpad(int src, int dest)
		{
			m_dest[dest] = m_scratchpad[src];
		}
		
		//////////////////////////////////////////////////////////
		
		public override void saveToScratchpad(int dest, int src)
		{
			// The first argument indexes m_dest and the second m_scratchpad, whatever their names
			// suggest.
			m_scratchpad[src] = m_dest[dest];
		}
		
		//////////////////////////////////////////////////////////
		
		public override int compareScratchpad(int x, int y)
		{
			if (m_bAscending)
			{
				return com.ms.vjsharp.lang.StringImpl.compareTo(m_scratchpad[x], m_scratchpad[y]);
			}
			return com.ms.vjsharp.lang.StringImpl.compareTo(m_scratchpad[y], m_scratchpad[x]);
		}
		
		//////////////////////////////////////////////////////////
		
		public override int compare(int x, int y)
		{
			if (m_bAscending)
			{
				return com.ms.vjsharp.lang.StringImpl.compareTo(m_dest[x], m_dest[y]);
			}
			return com.ms.vjsharp.lang.StringImpl.compareTo(m_dest[y], m_dest[x]);
		}
	}
}
