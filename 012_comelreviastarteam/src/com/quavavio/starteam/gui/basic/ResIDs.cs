/*
 * Declares resource keys as public static string fields whose values are filled in by reflection
 * when the type initializes.
 */
namespace com.quavavio.starteam.gui.basic {
	public class ResIDs {
		public static readonly string BETA_EXPIRED_ERR;
		public static readonly string CANNOT_EDIT_ERR;
		public static readonly string CANT_GET_PROCESS_ITEM_ERR;
		public static readonly string EXTENDING_KEY_ERR;
		public static readonly string LICENSE_READ_ERR;
		public static readonly string NO_LICENSE_ERR;
		public static readonly string SERVER_PROPS_DIALOG_TITLE;

		/// <summary>
		/// A key whose value is not given is its own name.
		/// </summary>
		static ResIDs() {
			// Only public static string fields still null are touched, so each key's value becomes
			// its field name, e.g. "NO_LICENSE_ERR".
			foreach (System.Reflection.FieldInfo field in typeof(ResIDs).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
				if (field.FieldType == typeof(string) && field.GetValue(null) == null)
					field.SetValue(null, field.Name);
		}
	}
}
