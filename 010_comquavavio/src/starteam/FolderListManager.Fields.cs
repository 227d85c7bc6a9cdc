// Fields of the partial classes in FolderListManager.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;
	using com.quavavio.starteam.vts.pickle;

	public partial class FolderListManager
	{
		internal View m_view;

		private partial class ExcludableFolder
		{
			internal Folder m_folder;
		}
	}

}
