/*
 * Looks up localized strings for this namespace from the embedded resource set named
 * com.quavavio.starteam.gui.basic.Res. Because Res derives from ResIDs, callers can pass keys such
 * as Res.CANNOT_EDIT_ERR straight to getString, formatKey or getActionInfo. All three go through
 * one lazily created ResourceManager.
 */
namespace com.quavavio.starteam.gui.basic {
	using System;
	using System.Resources;
	using ActionInfo = com.elrevia.starteam.gui.model.action.ActionInfo;
	using MessageFormat = java.text.MessageFormat;
	using StringBuffer = java.lang.StringBuffer;
	public class Res : ResIDs {
		private static ResourceManager manager;

		/// <summary>
		/// Created on the first lookup and reused afterwards. A private instance is built only to
		/// reach the assembly that holds the resources.
		/// </summary>
		private static ResourceManager getResourceManager() {
			if (manager == null) {
				Res res = new Res();
				Type t = res.GetType();
				manager = new ResourceManager("com.quavavio.starteam.gui.basic.Res", t.Assembly);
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
		/// The tooltip comes from the key with "_tooltip" appended. For example, key "X" reads
		/// "X_tooltip", and it is fetched with ResourceKeys.find rather than getString.
		/// </summary>
		public static ActionInfo getActionInfo(string key) {
			string text = com.elrevia.starteam.gui.util.ResourceKeys.getString(getResourceManager(), key);
			string description = com.elrevia.starteam.gui.util.ResourceKeys.find(getResourceManager(), new StringBuffer().append(key).append("_tooltip").ToString());
			return new ActionInfo(text, description);
		}
	}
}
