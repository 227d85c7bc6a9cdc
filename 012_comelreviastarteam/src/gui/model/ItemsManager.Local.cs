using com.quavavio.starteam;

namespace com.elrevia.starteam.gui.model
{
public partial class ItemsManager
{
	/// <summary>
	/// Adds the files in the folder's working folder that the view does not hold yet (as new
	/// files), when the query accepts them.
	/// </summary>
	private static void addLocalFiles(Folder f, ItemCollection result, QueryInfo query)
	{
		File[] files = f.getNotInViewFiles();
		if (files == null)
			return;
		for (int i = 0; i < files.Length; i++)
		{
			if (query == null || query.evaluate(files[i]))
				result.add(files[i]);
		}
	}
}
}
