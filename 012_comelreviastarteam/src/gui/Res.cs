using System;
using System.Data;
using System.Resources;
using System.Reflection;
using com.elrevia.starteam.gui.model.action;
using com.ms.vjsharp.lang;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// Resource accessor class for localized strings and action texts.
	/// </summary>
	public class Res : ResIDs {
    
		/// <summary>
		/// Created lazily on first use and then shared by every lookup.
		/// </summary>
		static private System.Resources.ResourceManager manager;

		/// <summary> This is a static methods that returns
		/// Resource Manager
		/// </summary>
		/// <returns>Resource
		/// </returns>
		static System.Resources.ResourceManager getResourceManager()
		{

			// class loader is unable to find the resources so we use the 
			// name of the manager and the package, and we hope that we
			// will be laucnhed from directory.
			if (manager == null)
			{
				// The instance is only a way to reach this type's assembly so resources are loaded
				// from it.
				Res res = new Res();
				Type t =  res.GetType();
				manager = new System.Resources.ResourceManager("com.elrevia.starteam.gui.Res", t.Assembly);
			}

			return manager;
		}

		/// <summary> This is a default costuructor.
		/// </summary>
		private Res() 
		{
		} //  Res

		/// <summary> This is a static methods that returns string in 
		/// respective local language.
		/// </summary>
		/// <param name="key">This is the key in the Resource
		/// </param>
		/// <returns>Resource string for the given key
		/// </returns>
		public static System.String getString(System.String key) 
		{
			// ResourceManager.GetString returns null for a key that has no resource.
			return com.elrevia.starteam.gui.util.ResourceKeys.getString(getResourceManager(), key);
		} //  getString

		/// <summary> This is a static methods that returns formatted 
		/// string in respective local language.
		/// </summary>
		/// <param name="key">This is the key in the Resource
		/// </param>
		/// <param name="args">Additional arguments needed to format the string
		/// </param>
		/// <returns>Resource string for the given key
		/// </returns>
		public static System.String formatKey(System.String key, System.Object[] args) 
		{
			// Uses MessageFormat placeholders such as {0}, so the args fill numbered slots in the
			// localized pattern.
			return java.text.MessageFormat.format(getString(key), args);
		} //  formatKey


		/// <summary> This is a static method that returns an ActionInfo object whose
		/// attributes are the text and toolTipText that are found in the resource file
		///  associated with the key.
		/// </summary>
		public static ActionInfo getActionInfo(String key)
        {
			String labelKey = com.elrevia.starteam.gui.util.ResourceKeys.getString(getResourceManager(), key);
			// The tooltip is stored under the same key plus the suffix "_tooltip"; a missing one
			// comes back as null.
			String toolTipKey = com.elrevia.starteam.gui.util.ResourceKeys.find(getResourceManager(), key + "_tooltip");

			return (new ActionInfo(labelKey, toolTipKey));
		}

	}
}
