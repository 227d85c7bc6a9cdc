/*
 * Looks up localized strings for the view classes from the embedded resource set
 * com.elrevia.starteam.gui.view.Res. Inheriting ResIDs lets callers write Res.KEY, and formatKey
 * feeds the looked-up pattern to MessageFormat.
 */
namespace com.elrevia.starteam.gui.view {
	using System;
	using System.Resources;
	using ActionInfo = com.elrevia.starteam.gui.model.action.ActionInfo;
	using MessageFormat = java.text.MessageFormat;
	public class Res : ResIDs {
		private static ResourceManager manager;

		/// <summary>
		/// Built on first use and reused, with a private instance created only to reach the
		/// resources' assembly.
		/// </summary>
		private static ResourceManager getResourceManager() {
			if (manager == null) {
				Res res = new Res();
				Type t = res.GetType();
				manager = new ResourceManager("com.elrevia.starteam.gui.view.Res", t.Assembly);
			}
			return manager;
		}

		private Res() : base() {
		}

		public static string getString(string key) {
			return com.elrevia.starteam.gui.util.ResourceKeys.getString(getResourceManager(), key);
		}

		public static string formatKey(string key, object[] args) {
			return MessageFormat.format(getString(key), args);
		}

		/// <summary>
		/// The tooltip key is the key plus "_tooltip" and is read with ResourceKeys.find.
		/// </summary>
		public static ActionInfo getActionInfo(string key) {
			string text = com.elrevia.starteam.gui.util.ResourceKeys.getString(getResourceManager(), key);
			string description = com.elrevia.starteam.gui.util.ResourceKeys.find(getResourceManager(), new java.lang.StringBuffer().append(key).append("_tooltip").ToString());
			return new ActionInfo(text, description);
		}
	}
}
