using System;
namespace com.elrevia.tormelin.gui.model.sort
{
    /// <summary>
    /// Resource lookup for this package. The manager is created lazily from this assembly.
    /// </summary>
    public class Res : ResIDs
    {
        private static System.Resources.ResourceManager manager;
        private static System.Resources.ResourceManager getResourceManager()
        {
            if (manager == null)
            {
                Res parent = new Res();
                System.Type resType = parent.GetType();
                manager = new System.Resources.ResourceManager("com.elrevia.tormelin.gui.model.sort.Res", resType.Assembly);
            }
            return manager;
        }
        private Res()
            : base()
        {
        }
        public static new string getString(string key)
        {
            return getResourceManager().GetString(key);
        }
        /// <summary>
        /// Args are inserted with MessageFormat, so the resource text uses {0}-style placeholders.
        /// </summary>
        public static string formatKey(string key, object[] args)
        {
            return java.text.MessageFormat.format(getString(key), args);
        }
        public static com.elrevia.tormelin.gui.model.action.ActionInfo getActionInfo(string key)
        {
            string actionName = getResourceManager().GetString(key);
            // An action's tooltip is stored under the action key with "_tooltip" appended.
            string tooltip = getResourceManager().GetString(key + "_tooltip");
            return new com.elrevia.tormelin.gui.model.action.ActionInfo(actionName, tooltip);
        }
    }
}
