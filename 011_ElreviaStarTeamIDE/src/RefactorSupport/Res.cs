/*
 * Localized text for the refactoring messages: ResIDs holds the lookup keys, each equal to its own
 * name, and Res resolves a key through a resource manager it builds on first use.
 */
using System;
using System.Reflection;
using System.Resources;

namespace Elrevia.StarTeam.IDE.RefactorSupport
{
	internal class ResIDs
	{
		/// <summary>
		/// Protected, so the class is only instantiated through a subclass such as Res.
		/// </summary>
		protected ResIDs()
		{
		}
		public static readonly System.String FILEEVENT_DELETED_ = "FILEEVENT_DELETED_";
		public static readonly System.String FILEEVENT_RENAMED = "FILEEVENT_RENAMED";
		public static readonly System.String FILEEVENT_TO_ = "FILEEVENT_TO_";
		public static readonly System.String UTILS_CANCELLED_BY_USER = "UTILS_CANCELLED_BY_USER";
		public static readonly System.String UTILS_EXECUTION_PENDING = "UTILS_EXECUTION_PENDING";
		public static readonly System.String UTILS_PENDING_RENAMES_DELETES = "UTILS_PENDING_RENAMES_DELETES";
		public static readonly System.String UTILS_PENDING_RENAMES_DELETES2 = "UTILS_PENDING_RENAMES_DELETES2";
		public static readonly System.String UTILS_RELATED_RENAMING = "UTILS_RELATED_RENAMING";
		public static readonly System.String UTILS_RELATED_TO_DELETING = "UTILS_RELATED_TO_DELETING";
		public static readonly System.String UTILS_REMOVING_FILE = "UTILS_REMOVING_FILE";
		public static readonly System.String UTILS_RENAMING_FILE = "UTILS_RENAMING_FILE";
		public static readonly System.String UTILS_RENAMING_FILE_IN_REP = "UTILS_RENAMING_FILE_IN_REP";
	}
	
	class Res : ResIDs
	{
		/// <summary>
		/// Created lazily by getResourceManager and then reused for every lookup.
		/// </summary>
		private static System.Resources.ResourceManager manager = null;

		private static System.Resources.ResourceManager getResourceManager()
		{
			if (manager == null)
			{
				// An instance is created only to reach the assembly that holds this type, which
				// the manager searches for the Res resource set.
				Res res = new Res();
				System.Type type = res.GetType();
                // The base name is fully qualified, so resource lookup depends on this namespace
                // staying as written.
                manager = new System.Resources.ResourceManager("Elrevia.StarTeam.IDE.RefactorSupport.Res", type.Assembly);
			}
			return manager;
		}

		protected Res()
		{
		}

		public static System.String getString(System.String key)
		{
			// No resource file holds the texts, so a key resolves to itself.
			try { return getResourceManager().GetString(key) ?? key; }
			catch (System.Resources.MissingManifestResourceException) { return key; }
		}

		public static System.String formatKey(System.String key, System.Object[] args)
		{
			return null;
		}
	}
}
