using System;
using System.Globalization;

namespace Eco.ModelLayer
{
	/// <summary>The texts of the model layer and its tools, looked up by their keys (a key no resource holds stands for itself).</summary>
	[global::Eco.Globalization.StringResourcesKey("ModelLayer.ModelLayerStrings", "Eco.ModelLayer.ModelLayerStrings-strings")]
	public sealed class ModelLayerStringRes : global::Eco.Globalization.StringResources
	{
		/// <summary>
		/// Looks the key up in this class's resources. Per the class summary, a key no resource
		/// holds comes back as the key itself, so a misspelt key shows its own text instead of
		/// failing.
		/// </summary>
		internal static string InternalGetString(string key)
		{
			return Eco.Globalization.StringResources.GetString(typeof(ModelLayerStringRes), key);
		}

		/// <summary>
		/// Uses the current culture, so the time in the file-created texts is written the user's
		/// way. Each caller passes one argument, so a resource text with a placeholder above {0}
		/// throws FormatException.
		/// </summary>
		private static string Format(string key, params object[] args)
		{
			return string.Format(CultureInfo.CurrentCulture, InternalGetString(key), args);
		}

		/// <summary>
		/// Each property name is also its resource key. Renaming one without renaming the resource
		/// shows the key text.
		/// </summary>
		public static string sUnhandledModelElementType { get { return InternalGetString("sUnhandledModelElementType"); } }
		public static string sUserCodeHere { get { return InternalGetString("sUserCodeHere"); } }
		public static string sModelError { get { return InternalGetString("sModelError"); } }
		public static string sValidationStart { get { return InternalGetString("sValidationStart"); } }
		public static string sValidationEnd { get { return InternalGetString("sValidationEnd"); } }
		public static string sReferredPackages { get { return InternalGetString("sReferredPackages"); } }
		public static string sRemoveDefaultNames { get { return InternalGetString("sRemoveDefaultNames"); } }
		public static string sRestoreDefaultNames { get { return InternalGetString("sRestoreDefaultNames"); } }
		public static string sRemoveNamesIdenticalToClass { get { return InternalGetString("sRemoveNamesIdenticalToClass"); } }
		public static string sReapplyAttributeTypes { get { return InternalGetString("sReapplyAttributeTypes"); } }
		public static string mnuCaption_PlaygroundForm { get { return InternalGetString("mnuCaption_PlaygroundForm"); } }
		public static string Updatecode { get { return InternalGetString("Updatecode"); } }
		public static string Regeneratecode { get { return InternalGetString("Regeneratecode"); } }
		public static string EcoCodeUpdated { get { return InternalGetString("EcoCodeUpdated"); } }
		public static string EcoCodeRegenerated { get { return InternalGetString("EcoCodeRegenerated"); } }
		public static string FixModelErrorsAndRegenerate { get { return InternalGetString("FixModelErrorsAndRegenerate"); } }
		public static string FailedToOpenPackages_CodegenDisabled { get { return InternalGetString("FailedToOpenPackages_CodegenDisabled"); } }

		public static string sFileCreatedCs(DateTime time) { return Format("sFileCreatedCs", time); }
		public static string sFileCreatedPas(DateTime time) { return Format("sFileCreatedPas", time); }
		public static string sUnableToGenerateCode(string message) { return Format("sUnableToGenerateCode", message); }
		public static string FailedToOpenPackage(string fileName) { return Format("FailedToOpenPackage", fileName); }
	}
}
