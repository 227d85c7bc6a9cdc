using System.Resources;

namespace com.elrevia.starteam.gui.util
{
	/// <summary>
	/// Looks up the Res tables' strings. The tables are not part of the program: a missing table
	/// or entry gives null, and a missing string to show is shown as its key.
	/// </summary>
	public class ResourceKeys
	{
		public static string getString(ResourceManager manager, string key)
		{
			string text = find(manager, key);
			return text == null ? key : text;
		}

		public static string find(ResourceManager manager, string key)
		{
			try
			{
				return manager.GetString(key);
			}
			catch (MissingManifestResourceException)
			{
				return null;
			}
		}
	}
}
