/*
 * Declares the resource keys used by the view classes. Each is a public static string that the
 * static constructor sets to its own field name, so Res.getString(FILE_DIALOG_TITLE) looks up
 * "FILE_DIALOG_TITLE".
 */
namespace com.elrevia.starteam.gui.view {
	public class ResIDs {
		public static readonly string BRANCH_REVISION_DISPLAY_STRING;
		public static readonly string CR_BASIC_DIALOG_TITLE;
		public static readonly string CR_REVISION_DIALOG_TITLE;
		public static readonly string FILE_DIALOG_TITLE;
		/// <summary>
		/// Filled by ItemViewUtils with arguments {0} file title, {1} dot notation and {2}
		/// read-only state.
		/// </summary>
		public static readonly string FILE_REVISION_DIALOG_TITLE;
		public static readonly string FOLDER_PROPS_DIALOG_TITLE;
		public static readonly string FOLDER_PROPS_ITEM_NAME;
		public static readonly string ITEM_REFERENCE_DELETED;
		/// <summary>
		/// Filled by ItemViewUtils with {0} the read-only text, which may be empty, and {1} the
		/// locker's user name.
		/// </summary>
		public static readonly string LOCKED_BY_STRING;
		public static readonly string NEW_CR_DIALOG_TITLE;
		public static readonly string NEW_FILE_DIALOG_TITLE;
		public static readonly string NEW_REQUIREMENT_DIALOG_TITLE;
		public static readonly string NEW_TASK_DIALOG_TITLE;
		public static readonly string NEW_TOPIC_DIALOG_TITLE;
		public static readonly string NONREADONLY_REQUIREMENT_DIALOG_TITLE;
		public static readonly string NOT_ASSIGNED_TASK_ITEM_DISPLAY;
		public static readonly string READ_ONLY_STRING;
		public static readonly string REQUIREMENT_DIALOG_TITLE;
		public static readonly string REQUIREMENT_TREE_ITEM_DISPLAY;
		public static readonly string REVISION_LABEL_DISPLAY_STRING;
		public static readonly string REVISION_LABEL_NAME_DISPLAY_STRING;
		public static readonly string TASK_BASIC_DIALOG_TITLE;
		public static readonly string TASK_DIALOG_TITLE;
		public static readonly string TASK_ITEM_DISPLAY;
		public static readonly string TOPIC_NUMBER_DIALOG_TITLE;
		public static readonly string TOPIC_REVISION_DIALOG_TITLE;
		public static readonly string TOPIC_TREE_ITEM_DISPLAY;
		public static readonly string VIEW_LABEL_NAME_DISPLAY_STRING;

		/// <summary>
		/// A key whose value is not given is its own name.
		/// </summary>
		static ResIDs() {
			// Renaming a field here changes the resource key it looks up, so the resource entry
			// must change with it.
			foreach (System.Reflection.FieldInfo field in typeof(ResIDs).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
				if (field.FieldType == typeof(string) && field.GetValue(null) == null)
					field.SetValue(null, field.Name);
		}
	}
}
