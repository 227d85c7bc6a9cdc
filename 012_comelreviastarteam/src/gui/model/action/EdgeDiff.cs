/*
 * Holds a static diff entry point in a class whose only constructor is private, so no instance of
 * it can be created outside the class.
 */
namespace com.elrevia.starteam.gui.model.action
{
	public class EdgeDiff
	{
		private EdgeDiff()
		{
		}

		/* Throws: java.io.IOException */
		public static bool internalDiff(object parent, ErrorHandler handler,
			java.io.File source, string sourceTitle, bool deleteSource,
			java.io.File target,
			string targetTitle, bool deleteTarget)
		{
			return false;
		}
	}
}
