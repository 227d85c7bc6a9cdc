/*
 * Reads model metadata that is stored as custom attributes in CodeDom trees. UmlElement carries a
 * moniker that classifies a type or member as Package, Association, AssociationClass or
 * AssociationEnd; UmlMetaAttribute pairs a name with a typeof or string value; UmlTaggedValue
 * holds name/value pairs; EcoAutoGenerated and EcoAutoMaintained mark code written by the model.
 * The readers assume the shape that their matching Is... test checks, so callers test first and
 * read second, and string arguments may be literals or + chains that are flattened into one
 * string. LocatePackages walks a SCI project's namespaces through DomHelper to collect package
 * classes, and GetIProjectForSciProject maps a SCI project back to its IDE project.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using Elrevia.SCI;
using Elrevia.Studio.Languages;
using Elrevia.Studio.ToolsAPI;

using System.CodeDom;

namespace Elrevia.Together.EcoSourceModel
{
	public class SciHelper
	{
        /// <summary>
        /// Case-insensitive match against PrimitiveTypesString: "Int" and "STRING" are primitive,
        /// but "Int32" is not, because only the keyword spellings are listed.
        /// </summary>
        internal static bool IsPrimitive(string s)
        {
            foreach (string p in PrimitiveTypesString)
            {
                if (0 == string.Compare(s, p, true))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Returns the first argument of an attribute, e.g. "bla" from UmlMetaAttribute("bla", ...)
        /// </summary>
        internal static string GetFirstParam(CodeAttributeDeclaration att)
        {
            // Casts without checking, so callers first confirm through IsUmlMetaAttribute that
            // argument 0 exists and is a primitive expression.
            return ((CodePrimitiveExpression)att.Arguments[0].Value).Value.ToString();
        }

        internal static bool IsOwnedElement(CodeAttributeDeclaration att)
        {
            // The && order matters: IsUmlMetaAttribute guarantees two arguments and a primitive
            // first argument before GetFirstParam and Arguments[1] are touched.
            return IsUmlMetaAttribute(att) &&
                GetFirstParam(att) == "ownedElement" &&
                att.Arguments[1].Value is CodeTypeOfExpression;
        }
        

        internal static string GetType(CodeAttributeDeclaration att)
        {
            // Assumes argument 1 is a typeof expression, as IsOwnedElement checks, and returns the
            // BaseType of its type reference.
            return ((CodeTypeOfExpression) att.Arguments[1].Value).Type.BaseType;
        }

        internal static bool IsUmlElement(CodeAttributeDeclaration att)
        {
            return att.Name == "UmlElement";
        }

        internal static bool IsMoniker(CodeAttributeDeclaration att)
        {
            // A bare [UmlElement] with no arguments is a UmlElement but not a moniker; only a
            // primitive first argument counts.
            return IsUmlElement(att) &&
                att.Arguments.Count >= 1 &&
                att.Arguments[0].Value is CodePrimitiveExpression;
        }

        internal static bool IsUmlMetaAttribute(CodeAttributeDeclaration att)
        {
            // Names are compared exactly, so only the spelling without the Attribute suffix is
            // recognized; extra arguments are allowed, and GetAssociationRedefineCount reads a
            // third one.
            return att.Name == "UmlMetaAttribute" &&
                att.Arguments.Count >= 2 &&
                att.Arguments[0].Value is CodePrimitiveExpression;
        }
        private static bool IsStringValue(CodeExpression exp)
        {
            // Accepts any primitive, numbers included, but accepts a + chain only when every leaf
            // is a string literal: 3 passes, "a" + "b" passes, "a" + 3 fails.
            if (exp is CodePrimitiveExpression)
                return true;

            return IsStringPlusExpression(exp);
        }

        private static bool IsStringPlusExpression(CodeExpression exp)
        {
            if (exp is CodePrimitiveExpression)
                return ((CodePrimitiveExpression)exp).Value is string;
            // Recurses through Add nodes: "a" + "b" + "c" parses as Add(Add(a, b), c), and each
            // leaf must hold a string.
            CodeBinaryOperatorExpression be = exp as CodeBinaryOperatorExpression;
            return be != null && be.Operator == CodeBinaryOperatorType.Add &&
                IsStringPlusExpression(be.Left) && IsStringPlusExpression(be.Right);
        }

        private static string GetPrimitiveExpression_(CodeExpression exp) 
        {
            // Turns a value accepted by IsStringValue into text: a primitive through ToString, a +
            // chain by joining its leaves left to right, so ("x" + "y") + "z" gives "xyz".
            if (exp is CodePrimitiveExpression)
                return ((CodePrimitiveExpression)exp).Value.ToString();
            return GetBinaryExpression(exp);
        }

        private static string GetBinaryExpression(CodeExpression exp)
        {
            if (exp is CodePrimitiveExpression)
                return ((CodePrimitiveExpression)exp).Value.ToString();
            // Expects only primitives and binary nodes and does not check the operator itself; it
            // relies on an earlier IsStringValue check.
            CodeBinaryOperatorExpression be = exp as CodeBinaryOperatorExpression;
            return GetBinaryExpression(be.Left) + GetBinaryExpression(be.Right);
        }

        internal static bool IsUmlTaggedValue(CodeAttributeDeclaration att)
        {
            // Requires exactly two arguments, both string-valued as IsStringValue defines it; a
            // third argument disqualifies the attribute.
            return att.Name == "UmlTaggedValue" &&
                att.Arguments.Count == 2 &&
                IsStringValue(att.Arguments[0].Value) &&
                IsStringValue(att.Arguments[1].Value);
        }

        

        internal static string GetTaggedValueName(CodeAttributeDeclaration att)
        {
            return GetPrimitiveExpression_(att.Arguments[0].Value);
        }
        internal static string GetTaggedValueValue(CodeAttributeDeclaration att)
        {
            return GetPrimitiveExpression_(att.Arguments[1].Value);
        }

        private static string GetNameParameter(CodeTypeMember ctm)
        {
            // Uses the first UmlElement that has a primitive first argument, and returns "" for a
            // null member or when there is none, so the classifiers below just compare strings.
            if (ctm != null) 
                foreach (CodeAttributeDeclaration att in ctm.CustomAttributes) 
                    if (IsMoniker(att))
                        return 
                            ((CodePrimitiveExpression)att.Arguments[0].Value).Value.ToString();
            return "";
        }

        internal static bool IsEcoAutoGenerated(CodeTypeMember ctm)
        {
            // Exact, case-sensitive match on the name of any custom attribute; the marker's
            // arguments are ignored, and IsEcoAutoMaintained follows the same rule.
            foreach(CodeAttributeDeclaration att in ctm.CustomAttributes)
                if (att.Name == "EcoAutoGenerated")
                    return true;

            return false;
        }

        internal static bool IsEcoAutoMaintained(CodeTypeMember ctm)
        {
            foreach(CodeAttributeDeclaration att in ctm.CustomAttributes)
                if (att.Name == "EcoAutoMaintained")
                    return true;

            return false;
        }

        internal static bool IsStereotypeDefined(CodeTypeDeclaration ctd)
        {
            // True when a moniker exists and its text is not empty, e.g. [UmlElement("Package")];
            // a bare [UmlElement] gives false.
            return GetNameParameter(ctd) != "";
        }

        internal static bool IsStereotypeAndMonikerDefined(CodeTypeMember ctm)
        {
            // Looser than IsStereotypeDefined: any UmlElement counts, with or without a moniker.
            foreach(CodeAttributeDeclaration att in ctm.CustomAttributes) 
                if (IsUmlElement(att))
                    return true;
            return false;
        }

        internal static bool IsPackage(CodeTypeDeclaration ctd)
        {
            // The moniker is compared exactly and case-sensitively, so "package" does not match.
            return GetNameParameter(ctd) == "Package";
        }

        internal static bool IsAttribute(CodeTypeMember ctm) {
    		// A UmlElement property counts as an attribute only when its moniker is not
    		// AssociationEnd, so attributes and association ends never overlap.
    		return IsStereotypeAndMonikerDefined(ctm) && ctm is CodeMemberProperty && !IsAssociationEnd(ctm);
        }

        internal static bool IsAssociation(CodeTypeDeclaration ctd)
        {
            return GetNameParameter(ctd) == "Association";
        }
        internal static bool IsAssociationClass(CodeTypeDeclaration ctd)
        {
            return GetNameParameter(ctd) == "AssociationClass";
        }


        internal static bool IsAssociationEnd(CodeTypeDeclaration ctd)
        {
            return GetNameParameter(ctd) == "AssociationEnd";
        }
        internal static bool IsAssociationEnd(CodeTypeMember ctm)
        {
            return GetNameParameter(ctm) == "AssociationEnd";
        }

        private static string GetUMLAttribute(CodeAttributeDeclarationCollection atts)
        {
            // Fixed to the "association" meta attribute with "" as default; GetAssociation and
            // GetAssociationEnd use it for types and members alike.
            return GetUMLAttribute("association", atts, "");
        }


        internal static string GetAssociation(CodeTypeDeclaration ctd) {
            return GetUMLAttribute(ctd.CustomAttributes);
        }

        internal static string GetAssociationEnd(CodeTypeMember ctm) {
            return GetUMLAttribute(ctm.CustomAttributes);
        }


        internal static string GetUMLAttribute (string name, CodeAttributeDeclarationCollection atts, string def) 
        {
            // The first UmlMetaAttribute with this name wins. A typeof value yields its BaseType,
            // a string value its flattened text, and any other expression a resource message
            // naming the expression type instead of def; def comes back only when no attribute
            // matches.
            foreach(CodeAttributeDeclaration att in atts) {
                if (IsUmlMetaAttribute(att) && GetFirstParam(att) == name) {
                    if (att.Arguments[1].Value is CodeTypeOfExpression)
                        return ((CodeTypeOfExpression) att.Arguments[1].Value).Type.BaseType.ToString();
                    if (IsStringValue(att.Arguments[1].Value))
                        return GetPrimitiveExpression_(att.Arguments[1].Value);
                    return string.Format(EcoSourceModelResources.GetString("sUnknownParameterType"), att.Arguments[1].Value.GetType().ToString());
                }
            }
            return def;
        }

        internal static CodeExpression GetUMLAttributeExpression(string name, CodeAttributeDeclarationCollection atts) 
        {
            foreach(CodeAttributeDeclaration att in atts) {
                if (IsUmlMetaAttribute(att) && GetFirstParam(att) == name) {
                    // Returns the raw second argument without evaluating it, or null when no
                    // attribute has this name.
                    return att.Arguments[1].Value;
                }
            }
            return null;
        }

        private static int GetAssociationRedefineCount(CodeAttributeDeclarationCollection atts)
        {
            foreach(CodeAttributeDeclaration att in atts) {
                // Reads the third argument of the first "association" meta attribute: a literal is
                // unboxed to int, which needs a boxed int, and for a binary expression only its
                // right literal is used, so Base.Count + 2 gives 2; with no such attribute the
                // result is 0.
                if (IsUmlMetaAttribute(att) && GetFirstParam(att) == "association") {
                    if (att.Arguments[2].Value is CodePrimitiveExpression)
                        return (int) ((CodePrimitiveExpression)att.Arguments[2].Value).Value;
                    else if (att.Arguments[2].Value is CodeBinaryOperatorExpression)
                        return (int) ((CodePrimitiveExpression)((CodeBinaryOperatorExpression)att.Arguments[2].Value).Right).Value;
                }
            }
            return 0;
        }

        internal static int GetAssociationEndRedefineCount(CodeTypeMember ctm) {
            return GetAssociationRedefineCount(ctm.CustomAttributes);
        }

        internal static void GetTaggedValues(CodeAttributeDeclarationCollection atts, TaggedValueDictionary dict) {
            // The dictionary is cleared first, so afterwards it holds only the tagged values of
            // these attributes; attributes that fail IsUmlTaggedValue are skipped.
            dict.Clear();
            foreach (CodeAttributeDeclaration att in atts)
                if (IsUmlTaggedValue(att)) 
                    dict.SetValue(GetTaggedValueName(att), GetTaggedValueValue(att));
        }

        internal static StringCollection GetAssociationClassBaseTypes(CodeTypeDeclaration ctm)
        {
            StringCollection baseTypes = new StringCollection();
            // Collects the typeof names of every ownedElement meta attribute in attribute order;
            // other attributes are ignored, and an empty collection means none were found.
            foreach (CodeAttributeDeclaration att in ctm.CustomAttributes) 
                if (IsOwnedElement(att)) 
                    baseTypes.Add(GetType(att));
            return baseTypes;
        }

        public static void LocatePackagesInNamespace(SciNamespace ns, IProject proj, ArrayList res)
        {
            // Depth first: nested namespaces are searched before this namespace's own classes, and
            // results are appended to res in that order.
            foreach (SciNamespace np in ns.Namespaces)
                LocatePackagesInNamespace(np, proj, res);
            foreach (SciClass sc in ns.Classes) {
                // Each class opens its module through DomHelper; a class whose declaration is not
                // found gives null, and IsPackage(null) is false because GetNameParameter returns
                // "", so such classes are skipped.
                if (SciHelper.IsPackage(DomHelper.GetCodeTypeDeclaration(sc, proj)))
                    res.Add(sc);
            }
        }

        public static ArrayList LocatePackages(SciProject sciproj, IProject proj)
        {
            ArrayList res = new ArrayList();
            // Walks only the root's child namespaces; classes declared directly in the root
            // namespace are not visited.
            foreach (SciNamespace ns in sciproj.RootNamespace.Namespaces)
                LocatePackagesInNamespace(ns, proj, res);
            return res;
        }

        public static IProject GetIProjectForSciProject(SciProject sciproject) 
        {
            IOTAModuleServices mods = ElreviaIDE.GetService(typeof(IOTAModuleServices)) as IOTAModuleServices;

            IOTAProjectGroup grp = mods.MainProjectGroup;
            if (grp!=null) {
                // Each project in the main group is asked for its IProject service and compared to
                // sciproject with ==; null is returned when there is no group or no project
                // matches.
                for (int i=0;i<grp.ProjectCount;i++) {
                    IOTAProject proj = grp[i];
                    IProject res = proj.GetService(typeof(IProject)) as IProject;
                    if (res.GetSciProject() == sciproject) 
                        return res;
                }
            }

            return null;
        }
        // The readers below are the names the model classes use for the attribute readers
        // above.

        /// <summary>
        /// Generated code: members marked EcoAutoGenerated, which are rebuilt from the model and
        /// never read back as model elements.
        /// </summary>
        internal static bool IsAutoCode(CodeTypeMember ctm)
        {
            return IsEcoAutoGenerated(ctm);
        }

        /// <summary>
        /// A constructor the model maintains (EcoAutoMaintained), which is removed and written
        /// again with the generated code.
        /// </summary>
        internal static bool IsAutoConstructor(CodeTypeMember ctm)
        {
            return IsEcoAutoMaintained(ctm);
        }

        /// <summary>
        /// Code the model writes or maintains, which may be rewritten without losing user code.
        /// </summary>
        internal static bool IsEcoCodeMember(CodeTypeMember ctm)
        {
            // Null-safe, unlike the two readers it calls, which enumerate the member's attributes.
            return ctm != null && (IsEcoAutoGenerated(ctm) || IsEcoAutoMaintained(ctm));
        }

        internal static bool IsStructuralFeature(CodeTypeMember ctm)
        {
            // IsAttribute already excludes association ends, so these two cases never both hold.
            return IsAttribute(ctm) || IsAssociationEnd(ctm);
        }

        internal static bool IsAssocEnd(CodeTypeMember ctm)
        {
            return IsAssociationEnd(ctm);
        }

        internal static bool IsClassAPackage(CodeTypeDeclaration ctd)
        {
            // A null declaration gives false.
            return ctd != null && IsPackage(ctd);
        }

        internal static bool IsClassAnAssociation(CodeTypeDeclaration ctd)
        {
            return ctd != null && IsAssociation(ctd);
        }

        internal static bool IsClassAnAssociationClass(CodeTypeDeclaration ctd)
        {
            return ctd != null && IsAssociationClass(ctd);
        }

        internal static bool IsClassAnAssociationEnd(CodeTypeDeclaration ctd)
        {
            return ctd != null && IsAssociationEnd(ctd);
        }

        /// <summary>The association an end (a member or a nested class) belongs to, "" when none.</summary>
        internal static string GetOtherEndName(CodeTypeMember ctm)
        {
            // Reads the member's "association" meta attribute as a typeof name or string text, and
            // gives "" when it is absent.
            return GetAssociationEnd(ctm);
        }

        internal static string GetClassReferenced(CodeTypeDeclaration ctd)
        {
            return GetAssociation(ctd);
        }

        /// <summary>The index (0 or 1) of an end in its association, the third argument of "association".</summary>
        internal static int GetVisibility(CodeTypeMember ctm)
        {
            // IndexOfClassReferenced returns the same value; both give 0 when the member has no
            // "association" meta attribute.
            return GetAssociationEndRedefineCount(ctm);
        }

        internal static int IndexOfClassReferenced(CodeTypeMember ctm)
        {
            return GetAssociationEndRedefineCount(ctm);
        }

        internal static string CodeDomNameForMember(CodeTypeMember ctm)
        {
            // The CodeDom name only, without namespace or containing type.
            return ctm.Name;
        }

        internal static string GetCustomAttributeString(string name, CodeAttributeDeclarationCollection atts, string def)
        {
            // These four readers forward unchanged to GetUMLAttribute, so they share its default
            // and its fallback message.
            return GetUMLAttribute(name, atts, def);
        }

        internal static string GetCustomAttributeValue(string name, CodeAttributeDeclarationCollection atts, string def)
        {
            return GetUMLAttribute(name, atts, def);
        }

        internal static string GetAttributeValueString(string name, CodeAttributeDeclarationCollection atts, string def)
        {
            return GetUMLAttribute(name, atts, def);
        }

        internal static string GetStringFromAttribute(string name, CodeAttributeDeclarationCollection atts, string def)
        {
            return GetUMLAttribute(name, atts, def);
        }

        internal static CodeExpression GetCustomAttributeExpression(string name, CodeAttributeDeclarationCollection atts)
        {
            return GetUMLAttributeExpression(name, atts);
        }

        internal static void UpdateTaggedValues(CodeAttributeDeclarationCollection atts, TaggedValueDictionary dict)
        {
            // All three forward to GetTaggedValues, so each clears the dictionary before filling
            // it.
            GetTaggedValues(atts, dict);
        }

        internal static void ReadAutoTaggedValues(CodeAttributeDeclarationCollection atts, TaggedValueDictionary dict)
        {
            GetTaggedValues(atts, dict);
        }

        internal static void LoadMetadata(CodeAttributeDeclarationCollection atts, TaggedValueDictionary dict)
        {
            GetTaggedValues(atts, dict);
        }

        internal static bool isUmlMetaAttrib(CodeAttributeDeclaration att)
        {
            return IsUmlMetaAttribute(att);
        }

        internal static string getNameFromMetaAttrib(CodeAttributeDeclaration att)
        {
            // Like GetTagName, this reads without checking; pass only attributes that passed
            // isUmlMetaAttrib.
            return GetFirstParam(att);
        }

        internal static string GetTagName(CodeAttributeDeclaration att)
        {
            return GetFirstParam(att);
        }

        /// <summary>The bare or named UmlElement attribute that carries the stereotype.</summary>
        internal static bool isUmlPseudoStereoAttrib(CodeAttributeDeclaration att)
        {
            return IsUmlElement(att);
        }

        internal static bool isUmlTaggedValAttrib(CodeAttributeDeclaration att)
        {
            return IsUmlTaggedValue(att);
        }

        internal static string getNameFromTaggedValAttrib(CodeAttributeDeclaration att)
        {
            // Reads the first argument as flattened string text; check isUmlTaggedValAttrib first.
            return GetTaggedValueName(att);
        }

        /// <summary>A package's UmlMetaAttribute("ownedElement", typeof(X)), naming an element it owns.</summary>
        internal static bool IsMetaAttribute(CodeAttributeDeclaration att)
        {
            return IsOwnedElement(att);
        }

        internal static string GetQualifiedNameFromMetaAttribute(CodeAttributeDeclaration att)
        {
            // Expects an attribute that passed IsMetaAttribute, so its second argument is a typeof
            // expression.
            return GetType(att);
        }

        /// <summary>The names of the elements a package owns, in the order of its attributes.</summary>
        internal static StringCollection GetObjectsNames(CodeTypeDeclaration ctd)
        {
            return GetAssociationClassBaseTypes(ctd);
        }

        /// <summary>
        /// The keyword spellings matched by IsPrimitive; the static initializer runs before any
        /// static method reads the field, so its place at the end of the class does not matter.
        /// </summary>
        private static string[] PrimitiveTypesString = new string[] 
                        {"bool", "byte", "char", "decimal", "double", "float", 
            "int", "long", "object", "sbyte", "short", "string", "uint", "ulong", "ushort", "void"};

	}
}
