/*
 * Sorts by int-array keys for PropertySortCollection. m_dest holds the keys being ordered, and
 * m_scratchpad is a second buffer that the base sort copies to and from.
 */
using System;

namespace com.quavavio.starteam
{
	
	
	internal partial class IntArrayCollection:PropertySortCollection
	{
		
		/// <summary>
		/// Only the array references are exchanged, not their contents.
		/// </summary>
		public override void  swap(int x, int y)
		{
			int[] temp = m_dest[x];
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
		
		/// <summary>
		/// The first argument indexes m_dest and the second indexes m_scratchpad.
		/// </summary>
		public override void  saveToScratchpad(int dest, int src)
		{
			m_scratchpad[src] = m_dest[dest];
		}
		
		public override int compareScratchpad(int x, int y)
		{
			IntArrayCollection _this = this;
			// Descending order swaps the operands instead of negating the result.
			if (m_bAscending)
				return _this.comp(m_scratchpad[x], m_scratchpad[y]);
			return _this.comp(m_scratchpad[y], m_scratchpad[x]);
		}
		
		public override int compare(int x, int y)
		{
			IntArrayCollection _this = this;
			if (m_bAscending)
				return _this.comp(m_dest[x], m_dest[y]);
			return _this.comp(m_dest[y], m_dest[x]);
		}
		
		/// <summary>
		/// Shorter arrays sort first whatever their values, and equal lengths compare element by
		/// element. For example, {9} comes before {1, 2}, and {1, 3} comes after {1, 2}.
		/// </summary>
		private int comp(int[] x, int[] y)
		{
			if (x.Length > y.Length)
				return 1;
			if (x.Length < y.Length)
				return - 1;
			for (int n = 0; n < x.Length; n++)
			{
				if (x[n] > y[n])
					return 1;
				if (x[n] < y[n])
					return - 1;
			}
			return 0;
		}
	}
}
