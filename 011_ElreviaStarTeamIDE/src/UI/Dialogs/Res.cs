/*
 * Dialog texts are looked up by string keys through one shared ResourceManager, which is created
 * on first use from this assembly. ResIDs holds the keys, and Res inherits them so that callers
 * can write Res.CANCEL and pass it to Res.getString. A key with no resource entry, or no resource
 * file at all, comes back unchanged, so the key itself stands in as the text. formatKey does not
 * use the manager.
 */
using System;
using System.Text;
using System.Resources;
using System.Reflection;

namespace Elrevia.StarTeam.IDE.UI.Dialogs
{
	/// <summary>
	/// Each field's value is its own name, so a lookup that finds no entry returns that same name
	/// (for example, getString(OK) returns "OK"). The protected constructor exists so that Res can
	/// derive from this class.
	/// </summary>
	internal class ResIDs
	{
		/// <summary>
		/// ResIDs can't be instanciated.
		/// </summary>
		protected ResIDs() { }

		public static readonly string ASSOCIATIONMANAGERDIALOG_DISCONNECT = "ASSOCIATIONMANAGERDIALOG_DISCONNECT";
		public static readonly string ASSOCIATIONMANAGERDIALOG_DISCONNECT_PROJECTS = "ASSOCIATIONMANAGERDIALOG_DISCONNECT_PROJECTS";
		public static readonly string ASSOCIATIONMANAGERDIALOG_EDIT = "ASSOCIATIONMANAGERDIALOG_EDIT";
		public static readonly string ASSOCIATIONMANAGERDIALOG_MANAGE_ASSOCIATIONS = "ASSOCIATIONMANAGERDIALOG_MANAGE_ASSOCIATIONS";
		public static readonly string ASSOCIATIONMANAGERDIALOG_MANAGE_NON_RELATIVE = "ASSOCIATIONMANAGERDIALOG_MANAGE_NON_RELATIVE";
		public static readonly string CANCEL = "CANCEL";
		public static readonly string CLOSE = "CLOSE";
		public static readonly string CONFIGDIALOG_EDIT_ASSOCIATION = "CONFIGDIALOG_EDIT_ASSOCIATION";
		public static readonly string CONFIGDIALOG_PLACE_PROJECT = "CONFIGDIALOG_PLACE_PROJECT";
		public static readonly string CONFIGDIALOG_STARTEAM_ASSOCIATION = "CONFIGDIALOG_STARTEAM_ASSOCIATION";
		public static readonly string CONFIGDIALOG_USE_GROUP = "CONFIGDIALOG_USE_GROUP";
		public static readonly string FOLDERDIALOG_SELECT_STARTEAM_FOLDER = "FOLDERDIALOG_SELECT_STARTEAM_FOLDER";
		public static readonly string NONRELATIVEPATHDIALOG_ADD = "NONRELATIVEPATHDIALOG_ADD";
		public static readonly string NONRELATIVEPATHDIALOG_FOLDER_PATH = "NONRELATIVEPATHDIALOG_FOLDER_PATH";
		public static readonly string NONRELATIVEPATHDIALOG_INCONSISTANT_MAPPING = "NONRELATIVEPATHDIALOG_INCONSISTANT_MAPPING";
		public static readonly string NONRELATIVEPATHDIALOG_NON_RELATIVE_WORKING_PATHS = "NONRELATIVEPATHDIALOG_NON_RELATIVE_WORKING_PATHS";
		public static readonly string NONRELATIVEPATHDIALOG_REMOVE = "NONRELATIVEPATHDIALOG_REMOVE";
		public static readonly string NONRELATIVEPATHDIALOG_WORKING_PATH = "NONRELATIVEPATHDIALOG_WORKING_PATH";
		public static readonly string OK = "OK";
		public static readonly string PULLPROJECTDIALOG_INSTRUCTION = "PULLPROJECTDIALOG_INSTRUCTION";
		public static readonly string PULLPROJECTDIALOG_LOCAL_WORKING_DIRECTORY = "PULLPROJECTDIALOG_LOCAL_WORKING_DIRECTORY";
		public static readonly string PULLPROJECTDIALOG_PULL_GROUP_OR_PROJEC = "PULLPROJECTDIALOG_PULL_GROUP_OR_PROJEC";
		public static readonly string REFACTORDIALOG_COMMIT = "REFACTORDIALOG_COMMIT";
		public static readonly string REFACTORDIALOG_DELETE = "REFACTORDIALOG_DELETE";
		public static readonly string REFACTORDIALOG_EXECUTING_PENDING = "REFACTORDIALOG_EXECUTING_PENDING";
		public static readonly string REFACTORDIALOG_MESSAGE = "REFACTORDIALOG_MESSAGE";
		public static readonly string REFACTORDIALOG_PENDING_RENAME_DELETE = "REFACTORDIALOG_PENDING_RENAME_DELETE";
		public static readonly string REFACTORDIALOG_TITLE = "REFACTORDIALOG_TITLE";
		public static readonly string SERVERLISTDIALOG_ADD_SERVER = "SERVERLISTDIALOG_ADD_SERVER";
		public static readonly string SERVERLISTDIALOG_DELETE_SERVER = "SERVERLISTDIALOG_DELETE_SERVER";
		public static readonly string SERVERLISTDIALOG_REMOVE = "SERVERLISTDIALOG_REMOVE";
		public static readonly string SERVERLISTDIALOG_SERVER_PROPERTIES = "SERVERLISTDIALOG_SERVER_PROPERTIES";
		public static readonly string SERVERLISTDIALOG_SERVER__PROPERTIES = "SERVERLISTDIALOG_SERVER__PROPERTIES";
		public static readonly string SERVERLISTDIALOG_STARTEAM_SERVERS = "SERVERLISTDIALOG_STARTEAM_SERVERS";
		public static readonly string UNEXPECTED_PARENT_IN_DIALOG_INVOCATION = "UNEXPECTED_PARENT_IN_DIALOG_INVOCATION";
	}


	/// <summary>
	/// Deriving from ResIDs puts every key in scope, both inside Res and as Res.KEY for callers.
	/// </summary>
	internal class Res : ResIDs
	{
		/// <summary>
		/// Shared by all calls and null until the first getString; after that, the same instance is
		/// reused.
		/// </summary>
		private static System.Resources.ResourceManager manager = null;

		private static System.Resources.ResourceManager getResourceManager ()
		{
			// The manager is built once here, and every later call returns the cached instance.
			if (manager == null)
			{
				// A throwaway instance is made only to reach the assembly that contains Res. The
				// protected constructor allows this from inside the class.
				Res res = new Res();
				System.Type type = res.GetType();
				// With this base name, the manager looks in that assembly for a manifest resource
				// named Elrevia.StarTeam.IDE.UI.Dialogs.Res for the current UI culture. If it is
				// absent, GetString throws MissingManifestResourceException, and getString catches
				// it.
				manager = new System.Resources.ResourceManager("Elrevia.StarTeam.IDE.UI.Dialogs.Res", type.Assembly);
			}
			return manager;
		}

		/// <summary>
		/// Res can't be instanciated.
		/// </summary>
		protected Res() { }

		/// <summary>
		/// Returns a string with the given key from the resource bundle.
		/// </summary>
		public static String getString(System.String key)
		{
			// No resource file holds the texts, so a key resolves to itself.
			try { return getResourceManager().GetString(key) ?? key; }
			catch (System.Resources.MissingManifestResourceException) { return key; }
		}

		/// <summary>
		/// Does no formatting; always returns null.
		/// </summary>
		public static System.String formatKey(System.String key, System.Object[] args)
		{
			// Neither key nor args is read. A caller that shows or joins the result gets null
			// rather than any text.
			return null;
		}
	}
}
