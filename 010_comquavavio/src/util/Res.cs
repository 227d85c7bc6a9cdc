/*
 * Looks up strings through a ResourceManager for "com.quavavio.util.Res" in this class's assembly,
 * created on first use and then reused. It formats them with MessageFormat patterns.
 */
using System;
using java.text;
using System.Resources;
namespace com.quavavio.util
{
	public class Res : ResIDs
	{
		private static ResourceManager manager;
		private static ResourceManager getResourceManager()
		{
			if (Res.manager == null)
			{
				// An instance is created only to reach its Type and, through it, the assembly.
				Res res = new Res();
				Type type = res.GetType();
				Res.manager = new ResourceManager("com.quavavio.util.Res", type.Assembly);
			}
			return Res.manager;
		}
		private Res()
		{
		}
		public static string getString(string key)
		{
			// No resource file holds the texts, so a key resolves to itself.
			try { return Res.getResourceManager().GetString(key) ?? key; }
			catch (MissingManifestResourceException) { return key; }
		}
		public static string formatKey(string key, object[] args)
		{
			// For example, the key "Saved {0} files" with args [3] comes back as "Saved 3 files"
			// when no resource overrides that key.
			return MessageFormat.format(Res.getString(key), args);
		}
	}
}
