/*
 * Maps UI text keys to display strings. ResIDs holds the keys as string constants whose values
 * equal their own names, and Res inherits them, so a key can be reached through either class. Res
 * resolves a key through one ResourceManager that it builds on the first lookup and keeps for
 * every later call. When no text is found, whether the entry is missing or the whole resource set
 * is, getString returns the key string, so the constant's name becomes the displayed text.
 */
namespace Elrevia.StarTeam.IDE.UI.Controls {
    using System;
    using System.Resources;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// Static class defining all keys from resource properties files.
    /// </summary>
    internal class ResIDs {
        /// <summary>
        /// The protected constructor keeps the class from being created outside its own hierarchy
        /// while still letting Res derive from it and inherit every key.
        /// </summary>
        protected ResIDs() {}

        /// <summary>
        /// Each value is its field name written as a string. A fallback from Res.getString
        /// therefore shows exactly this name, for example "BROWSE" for BROWSE.
        /// </summary>
        public static readonly string ASSOCIATIONMANAGERCONTROL_ASSOCIATION = "ASSOCIATIONMANAGERCONTROL_ASSOCIATION";
        public static readonly string ASSOCIATIONMANAGERCONTROL_FIRSTASSOCGROUP = "ASSOCIATIONMANAGERCONTROL_FIRSTASSOCGROUP";
        public static readonly string ASSOCIATIONMANAGERCONTROL_GROUPINSTRUCTIONS = "ASSOCIATIONMANAGERCONTROL_GROUPINSTRUCTIONS";
        public static readonly string ASSOCIATIONMANAGERCONTROL_IS_ASSOCIATED = "ASSOCIATIONMANAGERCONTROL_IS_ASSOCIATED";
        public static readonly string ASSOCIATIONMANAGERCONTROL_LOGGED_ON_USER = "ASSOCIATIONMANAGERCONTROL_LOGGED_ON_USER";
        public static readonly string ASSOCIATIONMANAGERCONTROL_NOGROUPINSTRUCTIONS = "ASSOCIATIONMANAGERCONTROL_NOGROUPINSTRUCTIONS";
        public static readonly string ASSOCIATIONMANAGERCONTROL_PROJECT_NAME = "ASSOCIATIONMANAGERCONTROL_PROJECT_NAME";
        public static readonly string ASSOCIATIONMANAGERCONTROL_USE_GROUP = "ASSOCIATIONMANAGERCONTROL_USE_GROUP";
        /// <summary>
        /// This is the one key that carries no control-name prefix.
        /// </summary>
        public static readonly string BROWSE = "BROWSE";
        public static readonly string CONFIGCONTROL_BUTTONBROWSEROOTWORKINGPATH = "CONFIGCONTROL_BUTTONBROWSEROOTWORKINGPATH";
        public static readonly string CONFIGCONTROL_BUTTONBROWSEWORKINGPATH = "CONFIGCONTROL_BUTTONBROWSEWORKINGPATH";
        public static readonly string CONFIGCONTROL_CLOSE_YOUR_EMBEDDED_ERROR = "CONFIGCONTROL_CLOSE_YOUR_EMBEDDED_ERROR";
        public static readonly string CONFIGCONTROL_DOT_DOT_DOT = "CONFIGCONTROL_DOT_DOT_DOT";
        public static readonly string CONFIGCONTROL_FOLDER_PATH = "CONFIGCONTROL_FOLDER_PATH";
        public static readonly string CONFIGCONTROL_FOLDERBROWSERDIALOG_DESCRIPTION = "CONFIGCONTROL_FOLDERBROWSERDIALOG_DESCRIPTION";
        public static readonly string CONFIGCONTROL_FOLDERBROWSERDIALOG_ROOT = "CONFIGCONTROL_FOLDERBROWSERDIALOG_ROOT";
        public static readonly string CONFIGCONTROL_LOCAL__WORKING_PATH = "CONFIGCONTROL_LOCAL__WORKING_PATH";
        public static readonly string CONFIGCONTROL_LOG_ON_AS = "CONFIGCONTROL_LOG_ON_AS";
        public static readonly string CONFIGCONTROL_LOGGED_IN_USER_NAME = "CONFIGCONTROL_LOGGED_IN_USER_NAME";
        public static readonly string CONFIGCONTROL_NEW_PROJECT = "CONFIGCONTROL_NEW_PROJECT";
        public static readonly string CONFIGCONTROL_NEWPROJECTDIALOG_TITLE = "CONFIGCONTROL_NEWPROJECTDIALOG_TITLE";
        public static readonly string CONFIGCONTROL_PROJECT_NAME = "CONFIGCONTROL_PROJECT_NAME";
        public static readonly string CONFIGCONTROL_PROJECT_WITH_THIS_NAME_ERROR = "CONFIGCONTROL_PROJECT_WITH_THIS_NAME_ERROR";
        public static readonly string CONFIGCONTROL_ROOT_PROJECT_FILE = "CONFIGCONTROL_ROOT_PROJECT_FILE";
        public static readonly string CONFIGCONTROL_ROOT_WORKING_PATH = "CONFIGCONTROL_ROOT_WORKING_PATH";
        public static readonly string CONFIGCONTROL_SELECT_A_ROOT_FOLDER = "CONFIGCONTROL_SELECT_A_ROOT_FOLDER";
        public static readonly string CONFIGCONTROL_SELECTED_ROOT_FOLDER_ERROR = "CONFIGCONTROL_SELECTED_ROOT_FOLDER_ERROR";
        public static readonly string CONFIGCONTROL_SERVERS = "CONFIGCONTROL_SERVERS";
        public static readonly string CONFIGCONTROL_STARTEAM_SERVER = "CONFIGCONTROL_STARTEAM_SERVER";
        public static readonly string CONFIGCONTROL_VIEW_PATH = "CONFIGCONTROL_VIEW_PATH";
        public static readonly string FOLDERTREECONTROL_PLEASE_ASSOC_FIRST = "FOLDERTREECONTROL_PLEASE_ASSOC_FIRST";
        public static readonly string FOLDERTREECONTROL_REFRESHBUTTONTOOLTIP = "FOLDERTREECONTROL_REFRESHBUTTONTOOLTIP";
        public static readonly string FOLDERTREECONTROL_SHOWPROJECTROOTBUTTONTOOLTIP = "FOLDERTREECONTROL_SHOWPROJECTROOTBUTTONTOOLTIP";
        public static readonly string FOLDERTREECONTROL_SHOWVIEWROOTBUTTONTOOLTIP = "FOLDERTREECONTROL_SHOWVIEWROOTBUTTONTOOLTIP";
        public static readonly string FOLDERTREECONTROL_STARTEAM_WINDOW_NOT_ASSOC = "FOLDERTREECONTROL_STARTEAM_WINDOW_NOT_ASSOC";
        public static readonly string ITEMEDITORCONTROL_DISCARD_CHANGE = "ITEMEDITORCONTROL_DISCARD_CHANGE";
        public static readonly string ITEMEDITORCONTROL_INIT_LOCKED_BY_ANOTHER = "ITEMEDITORCONTROL_INIT_LOCKED_BY_ANOTHER";
        public static readonly string ITEMEDITORCONTROL_ITEM_INIT_READ_ONLY = "ITEMEDITORCONTROL_ITEM_INIT_READ_ONLY";
        public static readonly string ITEMEDITORCONTROL_ITEM_READ_ONLY = "ITEMEDITORCONTROL_ITEM_READ_ONLY";
        public static readonly string ITEMEDITORCONTROL_LOCKED_BY_ANOTHER = "ITEMEDITORCONTROL_LOCKED_BY_ANOTHER";
        public static readonly string ITEMEDITORCONTROL_NEWER_VERSION = "ITEMEDITORCONTROL_NEWER_VERSION";
        public static readonly string ITEMEDITORCONTROL_REFRESH = "ITEMEDITORCONTROL_REFRESH";
        public static readonly string ITEMLISTTBCONTROL_DIFFERENT_SERVER = "ITEMLISTTBCONTROL_DIFFERENT_SERVER";
        public static readonly string NONRELATIVEPATHCONTROL_DIRECTORIES = "NONRELATIVEPATHCONTROL_DIRECTORIES";
        public static readonly string NONRELATIVEPATHCONTROL_FOLDER_PATH = "NONRELATIVEPATHCONTROL_FOLDER_PATH";
        public static readonly string NONRELATIVEPATHCONTROL_SELECT_A_ROW = "NONRELATIVEPATHCONTROL_SELECT_A_ROW";
        public static readonly string NONRELATIVEPATHCONTROL_SELECT_FOLDER_MAP = "NONRELATIVEPATHCONTROL_SELECT_FOLDER_MAP";
        public static readonly string NONRELATIVEPATHCONTROL_SELECT_OUTSIDE_FILES = "NONRELATIVEPATHCONTROL_SELECT_OUTSIDE_FILES";
        public static readonly string NONRELATIVEPATHCONTROL_WORKING_PATH = "NONRELATIVEPATHCONTROL_WORKING_PATH";
        public static readonly string PROJECTCONTROL_DEFAULT_WORKING_FOLD = "PROJECTCONTROL_DEFAULT_WORKING_FOLD";
        public static readonly string PROJECTCONTROL_PROJECT_NAME = "PROJECTCONTROL_PROJECT_NAME";
        public static readonly string PROJECTCONTROL_SELECT_WORKING_DIRECTORY = "PROJECTCONTROL_SELECT_WORKING_DIRECTORY";
        /// <summary>
        /// ToolbarControl reads the TOOLBARCONTROL_ keys. Six of them supply its button tooltips,
        /// LABELS also titles its labels dialog, and CONTENTS_OF is the prefix of its folder label.
        /// </summary>
        public static readonly string TOOLBARCONTROL_ALL_DESCENDANTS = "TOOLBARCONTROL_ALL_DESCENDANTS";
        public static readonly string TOOLBARCONTROL_COMPARE_CONTENTS = "TOOLBARCONTROL_COMPARE_CONTENTS";
        public static readonly string TOOLBARCONTROL_CONTENTS_OF = "TOOLBARCONTROL_CONTENTS_OF";
        public static readonly string TOOLBARCONTROL_LABELS = "TOOLBARCONTROL_LABELS";
        public static readonly string TOOLBARCONTROL_LIST_DISPLAY = "TOOLBARCONTROL_LIST_DISPLAY";
        public static readonly string TOOLBARCONTROL_REFRESH = "TOOLBARCONTROL_REFRESH";
        public static readonly string TOOLBARCONTROL_TREE_DISPLAY = "TOOLBARCONTROL_TREE_DISPLAY";
    }


    /// <summary>
    /// Automatically generated class to wrap calls to ResourceManager's getString()
    /// with specific visible properties file name.
    /// </summary>
    internal class Res : ResIDs {

        /// <summary>
        /// Builds the manager lazily, so nothing touches the assembly's resources until some code
        /// asks for a string.
        /// </summary>
        private static ResourceManager getResourceManager() {
            // The null check means only the first call constructs a manager, and every later call
            // reuses the one stored in the static field.
            if (manager == null) {
                // A Res instance is made only to reach its Type and so the assembly that holds the
                // embedded "Elrevia.StarTeam.IDE.UI.Controls.Res" resources.
                Res res  = new Res();
                Type t = res.GetType();
                // The constructor does not look for the named resources. If they are absent, the
                // failure surfaces later in GetString as MissingManifestResourceException, which
                // getString catches and turns into the key.
                manager = new ResourceManager("Elrevia.StarTeam.IDE.UI.Controls.Res", t.Assembly);
            }
            // The same instance is returned on every call after the first.
            return manager;
        }

        /// <summary>
        /// Protected, so getResourceManager's own temporary instance is the only place Res is
        /// created in this class.
        /// </summary>
        protected Res() {}

        /// <summary>
        /// The string comes from the current UI culture, falling back to the neutral resources. A
        /// key that is missing gives the key itself.
        /// </summary>
        public static string getString(string key) {
            // No resource file holds the texts, so a key resolves to itself.
			try { return getResourceManager().GetString(key) ?? key; }
			catch (System.Resources.MissingManifestResourceException) { return key; }
        }

        public static string formatKey(string key, object[] args) {
            return null;
        }
        /// <summary>
        /// Stays null until the first getString call. From then on it holds the single manager
        /// shared by all lookups.
        /// </summary>
        private static ResourceManager manager = null;
    }
}
