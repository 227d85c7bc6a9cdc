// Fields of the partial classes in Folder.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;
	using com.quavavio.starteam.vts.pickle;

	public partial class Folder
	{
		/// <summary>Values of getExcludeFlags, as resolveExcludeList reads them.</summary>
		public const int EXCLUDE_NONE = 0;
		public const int EXCLUDE_LOCAL = 1;
		public const int EXCLUDE_INHERIT = 2;
		internal Folder[] m_subFolders;
		internal bool m_parentFolderCached;
		internal string m_alternatePathFragment;
		internal string m_originalPathFragment;
		internal string m_eol;
		/// <summary>
		/// A boxed Boolean, so null is a third state apart from true and false.
		/// </summary>
		internal java.lang.Boolean m_caseSensitive;
		internal bool m_syncAvailable;
		internal bool m_userVisible;
		internal long m_timestampIDs;
		internal long m_timestampProperties;
		/// <summary>
		/// Java Hashtables reject null keys and null values, so neither table can hold them.
		/// </summary>
		internal java.util.Hashtable m_unsavedNewProperties;
		internal java.util.Hashtable m_itemCollections;

		private partial class MyFolderScope
		{
			internal Folder m_parent;
			internal int m_depth;
		}

		private partial class MyItemScope
		{
			internal MyFolderScope m_scope;
		}
	}

}
