// Fields of the partial classes in myritual.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;

	internal partial class FolderTreeReaderImpl
	{
		internal View m_view;
		internal Folder m_rootFolder;
	}

}
