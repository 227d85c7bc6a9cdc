/*
 * Sorts items by an integer property. The constructor copies each item's value into m_dest and
 * m_scratchpad, and the overrides move and compare those ints for the base sort.
 */
using System;

namespace com.quavavio.starteam
{
	
	
	internal partial class IntCollection:PropertySortCollection
	{
		
		/// <summary>
		/// Each item's value for prop is cast to java.lang.Integer, so the property must hold one.
		/// </summary>
		public IntCollection(ItemList items, GroupSortInfo info, Property prop):base(items, info, prop)
		{
			m_bAscending = info.isAscending();
			// Both buffers start equal, with index i matching item i of the list.
			int n = length();
			m_dest = new int[n];
			m_scratchpad = new int[n];
			for (int i = 0; i < n; i++)
			{
				int temp = ((java.lang.Integer) items.getAt(i).getByProperty(prop)).intValue();
				m_dest[i] = temp;
				m_scratchpad[i] = temp;
			}
		}
		
		public override void  swap(int x, int y)
		{
			int temp = m_dest[x];
			m_dest[x] = m_dest[y];
			m_dest[y] = temp;
		}
		
		public override void  copySequence(int pos, int len)
		{
			System.Array.Copy((System.Array) (m_scratchpad), pos, (System.Array) (m_dest), pos, len);
		}
		
		public override void  setFromScratchpad(int src, int dest)
		{
			m_dest[dest] = m_scratchpad[src];
		}
		
		public override void  saveToScratchpad(int dest, int src)
		{
			m_scratchpad[src] = m_dest[dest];
		}
		
		public override int compareScratchpad(int x, int y)
		{
			// Only the sign of the result counts.
			if (m_bAscending)
				return m_scratchpad[x].CompareTo(m_scratchpad[y]);
			return m_scratchpad[y].CompareTo(m_scratchpad[x]);
		}
		
		/// <summary>
		/// Descending order swaps the operands of CompareTo rather than negating, so the sign flips
		/// for every pair.
		/// </summary>
		public override int compare(int x, int y)
		{
			if (m_bAscending)
				return m_dest[x].CompareTo(m_dest[y]);
			return m_dest[y].CompareTo(m_dest[x]);
		}
	}
}
