using System;
using System.Resources;
using System.Reflection;
using Elrevia.StarTeam.IDE.Utils;

namespace Elrevia.StarTeam.IDE.Utils
{
	/// <summary>
	/// Summary description for Res.
	/// </summary>
	internal class Res : ResIDs
	{
		/// <summary>
		/// Created on first use by getResourceManager and shared by every caller afterwards.
		/// </summary>
		private static ResourceManager manager = null;

		private static ResourceManager getResourceManager()
		{
			if ( manager == null)
			{
				Res r = new Res();
				System.Type t = r.GetType();
				// The base name must equal the name of the embedded resource in this assembly, and
				// the assembly is taken from this type.
				manager = new System.Resources.ResourceManager("Elrevia.StarTeam.IDE.Utils.Res", t.Assembly);
			}
			return manager;
		}

		protected Res() {}

		public static String getString(String key)
		{
			// ResourceManager.GetString returns null when the key has no entry.
			// No resource file holds the texts, so a key resolves to itself.
			try { return getResourceManager().GetString(key) ?? key; }
			catch (System.Resources.MissingManifestResourceException) { return key; }
		}


		public static string formatKey(string key, object[] args)
		{
			return null;
		}
	}
}
