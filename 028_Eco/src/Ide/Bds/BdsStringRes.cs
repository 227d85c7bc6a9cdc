/*
 * Typed accessors for the assembly's localized strings. Each property passes a key spelled like
 * its own name to InternalGetString, which asks the StringResources base for that key under this
 * type. Methods that take parameters fetch their template the same way and then fill the
 * placeholders with string.Format using the invariant culture. The arguments are therefore
 * formatted alike on every machine, while the template text itself still comes from resources.
 */
namespace Eco.Ide.Bds
{
	using System;
	using Eco.Globalization;

	///<summary>
	///Contains access to all of Eco.Ide.Bds's string resources.
	///</summary>
	public sealed class BdsStringRes : StringResources
	{
		/// <summary>
		/// Single lookup point for every accessor below; passing typeof(BdsStringRes) ties the keys
		/// to this class's resource set.
		/// </summary>
		internal static string InternalGetString(string key)
		{
			return GetString(typeof(BdsStringRes), key);
		}

		#region MenuValidateForms
		/// <summary>
		/// The key is a literal, so renaming a property leaves its resource key unchanged, and the
		/// two must be kept in step by hand.
		/// </summary>
		public static string MenuValidateForms
		{
			get { return InternalGetString("MenuValidateForms"); }
		}
		#endregion

		#region MenuValidateThisForm
		public static string MenuValidateThisForm
		{
			get { return InternalGetString("MenuValidateThisForm"); }
		}
		#endregion

		#region MenuValidateGroup
		public static string MenuValidateGroup
		{
			get { return InternalGetString("MenuValidateGroup"); }
		}
		#endregion

		#region UnableToGetDesignerHost
		public static string UnableToGetDesignerHost
		{
			get { return InternalGetString("UnableToGetDesignerHost"); }
		}
		#endregion

		#region NoEventService
		public static string NoEventService
		{
			get { return InternalGetString("NoEventService"); }
		}
		#endregion

		#region HintAutoformGenerator
		public static string HintAutoformGenerator
		{
			get { return InternalGetString("HintAutoformGenerator"); }
		}
		#endregion

		#region UnsupportedPersonality
		public static string UnsupportedPersonality
		{
			get { return InternalGetString("UnsupportedPersonality"); }
		}
		#endregion

		#region FactoryTitleAsp
		public static string FactoryTitleAsp
		{
			get { return InternalGetString("FactoryTitleAsp"); }
		}
		#endregion

		#region FactoryTitleWinform
		public static string FactoryTitleWinform
		{
			get { return InternalGetString("FactoryTitleWinform"); }
		}
		#endregion

		#region NoClassInWrapper
		public static string NoClassInWrapper
		{
			get { return InternalGetString("NoClassInWrapper"); }
		}
		#endregion

		#region CaptionForm
		/// <summary>
		/// The CaptionForm template is expected to hold a {0} placeholder; string.Format throws
		/// FormatException if the template references an index beyond the arguments given.
		/// </summary>
		public static string CaptionForm(object param0)
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, InternalGetString("CaptionForm"), param0);
		}
		#endregion

		#region CaptionGrid
		/// <summary>
		/// Used by MultiLinkWrapper with the link name, so CaptionGrid("Orders") fills {0} with
		/// Orders.
		/// </summary>
		public static string CaptionGrid(object param0)
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, InternalGetString("CaptionGrid"), param0);
		}
		#endregion

		#region UnableToGenerateFilename
		public static string UnableToGenerateFilename
		{
			get { return InternalGetString("UnableToGenerateFilename"); }
		}
		#endregion

		#region EcoMenuName
		/// <summary>
		/// Plain accessors like this one take no arguments and return the resource text as stored,
		/// with no formatting applied.
		/// </summary>
		public static string EcoMenuName
		{
			get { return InternalGetString("EcoMenuName"); }
		}
		#endregion

		#region ProductTitle
		public static string ProductTitle
		{
			get { return InternalGetString("ProductTitle"); }
		}
		#endregion

		#region ProductDescription
		public static string ProductDescription
		{
			get { return InternalGetString("ProductDescription"); }
		}
		#endregion

		#region Version
		/// <summary>
		/// Returns whatever text the Version resource holds; nothing here computes it.
		/// </summary>
		public static string Version
		{
			get { return InternalGetString("Version"); }
		}
		#endregion

		#region NewEcoVclForm
		public static string NewEcoVclForm
		{
			get { return InternalGetString("NewEcoVclForm"); }
		}
		#endregion

		#region NewEcoSpace
		public static string NewEcoSpace
		{
			get { return InternalGetString("NewEcoSpace"); }
		}
		#endregion

		#region NewAspWebform
		public static string NewAspWebform
		{
			get { return InternalGetString("NewAspWebform"); }
		}
		#endregion

		#region NewWebService
		public static string NewWebService
		{
			get { return InternalGetString("NewWebService"); }
		}
		#endregion

		#region NewAspAutoWebform
		public static string NewAspAutoWebform
		{
			get { return InternalGetString("NewAspAutoWebform"); }
		}
		#endregion

		#region UndefinedVariableInTemplate
		/// <summary>
		/// Takes two arguments, which fill {0} and {1} of the template in that order.
		/// </summary>
		public static string UndefinedVariableInTemplate(object param0, object param1)
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, InternalGetString("UndefinedVariableInTemplate"), param0, param1);
		}
		#endregion

		#region UnableToFindTemplate
		public static string UnableToFindTemplate(object param0)
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, InternalGetString("UnableToFindTemplate"), param0);
		}
		#endregion

		#region EcoWizardTitle
		public static string EcoWizardTitle(object param0)
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, InternalGetString("EcoWizardTitle"), param0);
		}
		#endregion
	
		#region NoCodeDomProvider
		/// <summary>
		/// As with the other formatted accessors the argument is an object, and string.Format
		/// renders a null argument as an empty string.
		/// </summary>
		public static string NoCodeDomProvider(object param0)
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, InternalGetString("NoCodeDomProvider"), param0);
		}
		#endregion

	}
}
