// Fields of the partial classes in Item.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;

	public partial class Item
	{
		internal int m_VMID;
		internal View m_view;
		internal Folder m_parentFolder;
		internal bool m_bIsNew;
		internal bool m_disembodied;
		internal java.util.BitSet m_dirtyProperties;
	}

}
