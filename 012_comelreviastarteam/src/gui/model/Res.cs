using System;
using System.Reflection;
using System.Resources;
using com.elrevia.starteam.gui.model.action;
using java.text;

namespace com.elrevia.starteam.gui.model
{
    /// <summary>
    /// Looks up localized strings and action labels by the GUID-style keys declared in ResIDs.
    /// Deriving from ResIDs lets callers reach those keys through Res.
    /// </summary>
    public class Res : ResIDs
    {
        /// <summary> Private constructor so this class cannot be instantiated.</summary>
        private Res()
        {
        }

        /// <summary> Private static variable to store the ResourceManager for subsequent calls to getResourceManager.</summary>
        private static ResourceManager manager;

        /// <summary>
        /// Get the ResourceManager. This lazily initializes the ResourceManager.
        /// </summary>
        /// <returns>The ResourceManager instance</returns>
        private static ResourceManager getResourceManager()
        {
            // The lazy initialization has no lock. Two threads arriving at the same time may each
            // build a manager, and the last one assigned wins. Both managers read the same
            // resources.
            if (manager == null)
            {
                // An instance is created only to reach this type's assembly, which is where the
                // embedded resources live.
                Res r = new Res();

                System.Type c = r.GetType();

                // The base name must match the embedded .resources name exactly, or every lookup
                // will fail at run time.
                manager = new ResourceManager("com.elrevia.starteam.gui.model.Res", c.Assembly);
            }

            return manager;
        }

        /// <summary>
        /// Returns null when the key has no entry in the resources.
        /// </summary>
        public static System.String getString(System.String key)
        {
            return com.elrevia.starteam.gui.util.ResourceKeys.getString(getResourceManager(), key);
        }

        /// <summary> Get the string value corresponding to the given key, formatted with the given arguments.</summary>
        /// <param name="key">the key indicating which string to retrieve</param>
        /// <returns> the string value</returns>
        public static System.String formatKey(System.String key, System.Object[] args)
        {
            // Uses Java MessageFormat, so placeholders are written {0}, {1} and so on, and a
            // single quote in the text starts a quoted section. With a key such as
            // REPORT_FILE_NOT_FOUND_EX and args {"a.rpt"}, {0} becomes a.rpt.
            // A key with no string is shown as itself, quoted so that its braces are plain text.
            System.String pattern = com.elrevia.starteam.gui.util.ResourceKeys.find(getResourceManager(), key);
            return MessageFormat.format(pattern == null ? "'" + key + "'" : pattern, args);
        }

        /// <summary>
        /// Returns an ActionInfo built from the resources corresponding to a key. 
        /// </summary>
        /// <param name="key">base key corresponding to the desired ActionInfo resources</param>
        /// <returns>an instance of ActionInfo</returns>
        public static ActionInfo getActionInfo(System.String key)
        {
            var text = com.elrevia.starteam.gui.util.ResourceKeys.getString(getResourceManager(), key);
            // The tooltip is looked up under the same key with "_tooltip" appended. If no such key
            // exists, the tooltip is null.
            var tooltip = com.elrevia.starteam.gui.util.ResourceKeys.find(getResourceManager(), key + "_tooltip");
            return new ActionInfo(text, tooltip);
        }
    }
}
