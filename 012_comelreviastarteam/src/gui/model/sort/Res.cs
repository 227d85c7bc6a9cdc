/*
 * Looks up localized strings for this package from a ResourceManager created on first use, and
 * either formats them or pairs them into action labels with tooltips. It extends ResIDs, so
 * callers can name keys through Res as well.
 */
using System;
namespace com.elrevia.starteam.gui.model.sort
{
    public class Res : ResIDs
    {
        private static System.Resources.ResourceManager manager;
        /// <summary>
        /// Created once and cached in a static field; the base name and the assembly of Res select
        /// which embedded resources are read.
        /// </summary>
        private static System.Resources.ResourceManager getResourceManager()
        {
            if (manager == null)
            {
                // A throwaway instance supplies the Type whose assembly holds the resources.
                Res parent = new Res();
                System.Type resType = parent.GetType();
                manager = new System.Resources.ResourceManager("com.elrevia.starteam.gui.model.sort.Res", resType.Assembly);
            }
            return manager;
        }
        private Res()
            : base()
        {
        }
        public static new string getString(string key)
        {
            return com.elrevia.starteam.gui.util.ResourceKeys.getString(getResourceManager(), key);
        }
        public static string formatKey(string key, object[] args)
        {
            // The args fill MessageFormat placeholders in the looked-up pattern, for example the
            // property name and value for GROUP_NAME.
            return java.text.MessageFormat.format(getString(key), args);
        }
        public static com.elrevia.starteam.gui.model.action.ActionInfo getActionInfo(string key)
        {
            string actionName = com.elrevia.starteam.gui.util.ResourceKeys.getString(getResourceManager(), key);
            // The tooltip key is the action key with _tooltip appended, and it is looked up with
            // find instead of getString.
            string tooltip = com.elrevia.starteam.gui.util.ResourceKeys.find(getResourceManager(), key + "_tooltip");
            return new com.elrevia.starteam.gui.model.action.ActionInfo(actionName, tooltip);
        }
    }
}
