// Fields and the constructor of the partial class in ByteArrayCollection.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;

	internal partial class ByteArrayCollection
	{
		internal sbyte[][] m_dest;
		internal sbyte[][] m_scratchpad;

		/// <summary>
		/// Reads each item's property value; both arrays start as the same copy, as in
		/// IntCollection.
		/// </summary>
		public ByteArrayCollection(ItemList items, GroupSortInfo info, Property prop) : base(items, info, prop)
		{
			m_bAscending = info.isAscending();
			int n = length();
			m_dest = new sbyte[n][];
			m_scratchpad = new sbyte[n][];
			for (int i = 0; i < n; i++)
			{
				sbyte[] value = (sbyte[])items.getAt(i).getByProperty(prop);
				m_dest[i] = value;
				m_scratchpad[i] = value;
			}
		}
	}

}
