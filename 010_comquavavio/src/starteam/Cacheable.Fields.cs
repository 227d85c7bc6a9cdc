// Fields of the partial classes in Cacheable.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;
	using com.quavavio.starteam.vts.pickle;

	public abstract partial class Cacheable
	{
		internal bool m_bDirty;
	}

	public abstract partial class CacheRef
	{
		/// <summary>
		/// Unset fields here keep the language defaults: references are null, bools false and ints
		/// zero.
		/// </summary>
		internal Cacheable m_cacheable;
	}

	public partial class DescriptorData
	{
		internal int m_objectID;
		internal object[] m_descriptors;
	}

	public partial class FolderEvent
	{
		internal Folder m_oldFolder;
		internal Folder m_newFolder;
	}

	public partial class Group
	{
		internal Server m_server;
		internal bool m_bUserIDsMadePublic;
	}

}
