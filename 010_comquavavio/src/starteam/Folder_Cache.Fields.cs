// Fields of the partial classes in Folder_Cache.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;
	using com.quavavio.starteam.vts.pickle;

	internal partial class Folder_Cache
	{
		internal java.util.Hashtable m_foldersByID;
	}

}
