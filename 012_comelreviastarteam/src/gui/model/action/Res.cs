/*
 * Looks up localized strings and action labels for this package from the assembly's
 * "com.elrevia.starteam.gui.model.action.Res" resources. It inherits the key constants from
 * ResIDs.
 */
using vjsharp = System;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using com.elrevia.starteam.gui.model.action;
namespace com.elrevia.starteam.gui.model.action
{
	public class Res : ResIDs
	{
        private Res()
        {
        }
        private static ResourceManager getResourceManager()
        {
            // The manager is created on first use. Every later call reuses the cached instance.
            if (manager == null)
            {
                Res res = new Res();
                System.Type type = res.GetType();
                manager = new ResourceManager("com.elrevia.starteam.gui.model.action.Res", type.Assembly);
            }
            return manager;
        }
        private static ResourceManager manager;
		public static System.String getString(System.String key)
		{
			return com.elrevia.starteam.gui.util.ResourceKeys.getString(getResourceManager(), key);
		}
		
		/// <summary>
		/// Formats the resource pattern with java.text.MessageFormat. For example, a pattern
		/// containing {0} with args {"X"} puts "X" in place of {0}.
		/// </summary>
		public static System.String formatKey(System.String key, System.Object[] args)
		{
			return java.text.MessageFormat.format(getString(key), args);
		}


        public static ActionInfo getActionInfo(System.String key)
        {
            System.String name = com.elrevia.starteam.gui.util.ResourceKeys.getString(getResourceManager(), key);
            // The tooltip key is the action key plus "_tooltip", looked up with ResourceKeys.find
            // rather than getString.
            System.String tooltip = com.elrevia.starteam.gui.util.ResourceKeys.find(getResourceManager(), new java.lang.StringBuffer().append(key).append("_tooltip").ToString());
            return new ActionInfo(name, tooltip);
        }
	}
}
