/*
 * Gives typed access to localized design-time strings: every property or method passes a fixed key
 * to InternalGetString, which asks the StringResources base lookup for the text under this class's
 * type. Parameterless properties return the stored text as is, while the methods that take
 * arguments use it as a composite format string. Each read calls the lookup again, because nothing
 * is stored in this class.
 */
using System.Text;
using System.Globalization;

namespace Eco.ModelLayer.Design
{
    /// <summary>
    /// GetString is given typeof(DesignStringRes) rather than a resource name, so this attribute is
    /// the only place in the class that names the resource set behind the lookup.
    /// </summary>
    [global::Eco.Globalization.StringResourcesKey("Design.DesignStrings", "Eco.ModelLayer.Design.DesignStrings-strings")]
    public sealed class DesignStringRes : global::Eco.Globalization.StringResources
    {
        /// <summary>
        /// This is the single lookup point for every member below. The key literal is passed
        /// through unchanged, so it must match the resource entry's name exactly, including
        /// spelling and case.
        /// </summary>
        internal static string InternalGetString(string key)
        {
            return Eco.Globalization.StringResources.GetString(typeof(DesignStringRes), key);
        }

        /// <summary>
        /// Each key literal repeats its property name. Renaming a property without editing its
        /// literal keeps the old key, and editing only the literal changes which text is returned.
        /// </summary>
        public static string Association_multiplicity_constraint { get { return InternalGetString("Association_multiplicity_constraint"); } }

        public static string Paricipant_multiplicity_constraint { get { return InternalGetString("Paricipant_multiplicity_constraint"); } }

        public static string ConstrainedElement_multiplicity_constraint { get { return InternalGetString("ConstrainedElement_multiplicity_constraint"); } }

        public static string Owner_multiplicity_constraint { get { return InternalGetString("Owner_multiplicity_constraint"); } }

        public static string Type_multiplicity_constraint { get { return InternalGetString("Type_multiplicity_constraint"); } }

        public static string AssociationTwoEnds { get { return InternalGetString("AssociationTwoEnds"); } }

        public static string SameNameAsOwningClass { get { return InternalGetString("SameNameAsOwningClass"); } }

        public static string ModelElement_multiplicity_constraint { get { return InternalGetString("ModelElement_multiplicity_constraint"); } }

        public static string Region_multiplicity_constraint { get { return InternalGetString("Region_multiplicity_constraint"); } }

        public static string Container_multiplicity_constraint { get { return InternalGetString("Container_multiplicity_constraint"); } }

        public static string Source_multiplicity_constraint { get { return InternalGetString("Source_multiplicity_constraint"); } }

        public static string Target_multiplicity_constraint { get { return InternalGetString("Target_multiplicity_constraint"); } }

        public static string ClassNeedsPackage { get { return InternalGetString("ClassNeedsPackage"); } }

        /// <summary>
        /// Passes param0 and param1 as format arguments {0} and {1} using the invariant culture, so
        /// numbers in the arguments format the same under any user locale. A stored text that
        /// refers to {2} or higher makes string.Format throw FormatException.
        /// </summary>
        public static string sDuplicateSymbolName(object param0, object param1)
        {
            return string.Format(global::System.Globalization.CultureInfo.InvariantCulture, InternalGetString("sDuplicateSymbolName"), param0, param1);
        }

        /// <summary>
        /// Plain properties never go through string.Format, so any braces in their stored text come
        /// back literally.
        /// </summary>
        public static string sDoYouWantToConvertModel { get { return InternalGetString("sDoYouWantToConvertModel"); } }

        public static string sConvertModelCaption { get { return InternalGetString("sConvertModelCaption"); } }

        public static string sDoYouWantToUpdateCode { get { return InternalGetString("sDoYouWantToUpdateCode"); } }

        public static string sUpdateCodeCaption { get { return InternalGetString("sUpdateCodeCaption"); } }

        public static string sConvertToolCaption { get { return InternalGetString("sConvertToolCaption"); } }

        /// <summary>
        /// Uses the same pattern with one argument. For example, a stored text such as "Adding {0}"
        /// called with a path yields "Adding " followed by that path.
        /// </summary>
        public static string sAddingAssemblyReference(object param0)
        {
            return string.Format(global::System.Globalization.CultureInfo.InvariantCulture, InternalGetString("sAddingAssemblyReference"), param0);
        }

        public static string sUpgradeMayHaveBeenDone { get { return InternalGetString("sUpgradeMayHaveBeenDone"); } }

        public static string sUpgradeConnectionString { get { return InternalGetString("sUpgradeConnectionString"); } }

        public static string sUpgradeDLLReferences { get { return InternalGetString("sUpgradeDLLReferences"); } }

        public static string sValidationFailed { get { return InternalGetString("sValidationFailed"); } }

        public static string ErrorInModel { get { return InternalGetString("ErrorInModel"); } }

        public static string ToolCaption { get { return InternalGetString("ToolCaption"); } }

        public static string PrototypeToolWindowCaption { get { return InternalGetString("PrototypeToolWindowCaption"); } }

        public static string ErrorInPrototypeModel { get { return InternalGetString("ErrorInPrototypeModel"); } }

        public static string UpdateCode { get { return InternalGetString("UpdateCode"); } }

        public static string Regeneratecode { get { return InternalGetString("Regeneratecode"); } }

        public static string Menu_ModelEditor { get { return InternalGetString("Menu_ModelEditor"); } }

    }
}
