// Fields and the constructor of the partial class in IntArrayCollection.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;
	using com.quavavio.starteam.vts.pickle;

	internal partial class IntArrayCollection
	{
		internal int[][] m_dest;
		internal int[][] m_scratchpad;

		/// <summary>
		/// Reads each item's property value; both arrays start as the same copy, as in
		/// IntCollection.
		/// </summary>
		public IntArrayCollection(ItemList items, GroupSortInfo info, Property prop) : base(items, info, prop)
		{
			m_bAscending = info.isAscending();
			int n = length();
			m_dest = new int[n][];
			m_scratchpad = new int[n][];
			for (int i = 0; i < n; i++)
			{
				int[] value = (int[])items.getAt(i).getByProperty(prop);
				m_dest[i] = value;
				m_scratchpad[i] = value;
			}
		}
	}

}
