/*
 * Builds a table of default tagged values keyed by the names "AssociationEnd", "Association",
 * "Attribute", "Class", "Method" and "Package", and hands them out by name. The constructor
 * creates the Hashtable and then calls each Install method once. Each Install method fills a new
 * TaggedValueCollectionImpl with tag and value strings and stores it under its key.
 * GetDefaultForUmlClassName is the only lookup path, and the importer calls it with an element's
 * UmlClass name. The members after it forward to TObjectHelper.
 */
namespace BoldDefaultTaggedValues {
    using System;
    using System.Collections;
    using Elrevia.Delphi;
    using System.Runtime.InteropServices;

    [Elrevia.Delphi.TUnitName("BoldDefaultTaggedValues")]
    public partial class TBoldDefaultTaggedValues {

        /// <summary>
        /// Holds one collection per key and is filled only by the constructor. Hashtable.Add throws
        /// ArgumentException on a key that is already present, so calling any Install method a
        /// second time on the same instance fails.
        /// </summary>
        internal Hashtable ht;

        /// <summary>
        /// Each Install method creates its own collection, so the six keys never share one;
        /// changing one key's defaults leaves the others alone.
        /// </summary>
        internal void InstallAssociationEndTVs() {
            Eco.UmlRt.Impl.TaggedValueCollectionImpl defaults;
            defaults = new Eco.UmlRt.Impl.TaggedValueCollectionImpl();
            // Every value is stored as a string, including the booleans and numbers. Strings such
            // as "<Name>" and "<Default>" are stored as written; nothing here replaces them.
            defaults.Add("Bold.Ordered", "False");
            defaults.Add("Bold.ColumnName", "<Name>");
            defaults.Add("Bold.Embed", "True");
            // An empty value still adds the tag. When the importer writes defaults, the element
            // then gets this tag with an empty value rather than no tag.
            defaults.Add("Bold.DerivationOCL", "");
            defaults.Add("Bold.VirtualDerive", "True");
            defaults.Add("Bold.DeleteAction", "<Default>");
            defaults.Add("Bold.FormerNames", "");
            defaults.Add("Bold.DefaultRegionMode", "Default");
            defaults.Add("Bold.Changeability", "changeable");
            // The key must match, character for character, the name later passed to
            // GetDefaultForUmlClassName.
            ht.Add("AssociationEnd", defaults);
        }

        internal void InstallAssociationTVs() {
            Eco.UmlRt.Impl.TaggedValueCollectionImpl defaults;
            defaults = new Eco.UmlRt.Impl.TaggedValueCollectionImpl();
            defaults.Add("Bold.LinkClassName", "<Name>");
            defaults.Add("Bold.FormerNames", "");
            // Unlike the other tags in this table, "persistence" has no "Bold." prefix, so the
            // importer's tag split may yield a single part for it.
            defaults.Add("persistence", "persistent");
            ht.Add("Association", defaults);
        }

        internal void InstallAttributeTVs() {
            Eco.UmlRt.Impl.TaggedValueCollectionImpl defaults;
            defaults = new Eco.UmlRt.Impl.TaggedValueCollectionImpl();
            // The number is kept as the string "255"; any parsing happens wherever the tagged
            // value is later read.
            defaults.Add("Bold.Length", "255");
            defaults.Add("Bold.AllowNULL", "False");
            defaults.Add("Bold.DelayedFetch", "False");
            defaults.Add("Bold.ColumnName", "<Name>");
            defaults.Add("Bold.PMapper", "<Default>");
            defaults.Add("Bold.DerivationOCL", "");
            defaults.Add("Bold.VirtualDerive", "True");
            defaults.Add("Bold.ReverseDerive", "False");
            defaults.Add("Bold.AttributeKind", "Bold");
            defaults.Add("Bold.FormerNames", "");
            defaults.Add("Bold.DefaultDBValue", "");
            defaults.Add("persistence", "persistent");
            ht.Add("Attribute", defaults);
        }

        internal void InstallClassTVs() {
            Eco.UmlRt.Impl.TaggedValueCollectionImpl defaults;
            defaults = new Eco.UmlRt.Impl.TaggedValueCollectionImpl();
            defaults.Add("Bold.TableMapping", "Own");
            defaults.Add("Bold.TableName", "<Name>");
            defaults.Add("Bold.DefaultStringRepresentation", "");
            defaults.Add("Bold.DerivationExpressions", "");
            defaults.Add("Bold.Versioned", "False");
            defaults.Add("Bold.OptimisticLocking", "<Default>");
            defaults.Add("Bold.FormerNames", "");
            defaults.Add("Bold.GenerateDefaultRegion", "True");
            defaults.Add("Bold.Constraints", "");
            ht.Add("Class", defaults);
        }

        internal void InstallMethodTVs() {
            Eco.UmlRt.Impl.TaggedValueCollectionImpl defaults;
            defaults = new Eco.UmlRt.Impl.TaggedValueCollectionImpl();
            defaults.Add("Bold.OperationKind", "Common");
            defaults.Add("Bold.OverrideInAllSubclasses", "False");
            defaults.Add("Bold.IsClassMethod", "False");
            defaults.Add("Bold.Constraints", "");
            ht.Add("Method", defaults);
        }

        internal void InstallPackageTVs() {
            Eco.UmlRt.Impl.TaggedValueCollectionImpl defaults;
            defaults = new Eco.UmlRt.Impl.TaggedValueCollectionImpl();
            defaults.Add("Bold.GenerateMultiplicityConstraints", "True");
            defaults.Add("Bold.DefaultSuperClass", "");
            defaults.Add("Bold.DefaultLinkClassSuperClass", "");
            defaults.Add("Bold.RootClass", "");
            defaults.Add("Bold.UseTimestamp", "True");
            defaults.Add("Bold.UseClockLog", "True");
            defaults.Add("Bold.UpdateWholeObjects", "False");
            defaults.Add("Bold.OptimisticLocking", "Off");
            defaults.Add("Bold.RegionDefinitions", "");
            defaults.Add("Bold.GenerateDefaultRegions", "False");
            defaults.Add("Bold.ModelName", "BusinessClasses");
            defaults.Add("Bold.Constraints", "");
            ht.Add("Package", defaults);
        }

        /// <summary>
        /// ht must be assigned before the Install calls, because each one calls ht.Add on it. The
        /// six keys differ, so the order of the Install calls does not change the result.
        /// </summary>
        public TBoldDefaultTaggedValues() {
            ht = new Hashtable();
            InstallAssociationEndTVs();
            InstallAssociationTVs();
            InstallAttributeTVs();
            InstallClassTVs();
            InstallMethodTVs();
            InstallPackageTVs();
        }

        /// <summary>
        /// Looks up the exact key with the Hashtable's default comparison, which is case-sensitive.
        /// A missing key, for example "attribute" instead of "Attribute", gives null; the cast
        /// passes null through, and ImportDefaultedTaggedValues then does nothing. A null Name
        /// makes the Hashtable indexer throw ArgumentNullException.
        /// </summary>
        public Eco.UmlRt.ITaggedValueCollection GetDefaultForUmlClassName(string Name) {
            Eco.UmlRt.ITaggedValueCollection result;
            // Returns the stored collection itself, not a copy, so a caller that changes it also
            // changes what later lookups return.
            result = ((Eco.UmlRt.ITaggedValueCollection)(ht[Name]));
            return result;
        }

        /// <summary>
        /// This member and those below pass this instance, or for the static ones the MetaClass
        /// argument cast to __na21253d601aa31a4612b438b, to the TObjectHelper method of the same
        /// name, and add no logic of their own.
        /// </summary>
        public void Free() {
            TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public __na21253d601aa31a4612b438b ClassType() {
            Elrevia.Delphi.__na21253d601aa31a4612b438b result = TObjectHelper.ClassType(this);
            return result;
        }

        /// <summary>
        /// The static members take the metaclass as an explicit Self argument because they have no
        /// instance to work with.
        /// </summary>
        [Elrevia.Delphi.TMethod((System.UInt32)(4))]
        public static string ClassName(TBoldDefaultTaggedValues.MetaClass Self) {
            string result;
            result = TObjectHelper.ClassName(((Elrevia.Delphi.__na21253d601aa31a4612b438b)(Self)));
            return result;
        }

        [Elrevia.Delphi.TMethod((System.UInt32)(4))]
        public static bool ClassNameIs(TBoldDefaultTaggedValues.MetaClass Self, [In] string Name) {
            bool result;
            result = TObjectHelper.ClassNameIs(((Elrevia.Delphi.__na21253d601aa31a4612b438b)(Self)), Name);
            return result;
        }

        [Elrevia.Delphi.TMethod((System.UInt32)(4))]
        [return: Elrevia.Delphi.TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public static __na21253d601aa31a4612b438b ClassParent(TBoldDefaultTaggedValues.MetaClass Self) {
            Elrevia.Delphi.__na21253d601aa31a4612b438b result = TObjectHelper.ClassParent(((Elrevia.Delphi.__na21253d601aa31a4612b438b)(Self)));
            return result;
        }

        [Elrevia.Delphi.TMethod((System.UInt32)(4))]
        public static System.Type ClassInfo(TBoldDefaultTaggedValues.MetaClass Self) {
            System.Type result;
            result = TObjectHelper.ClassInfo(((Elrevia.Delphi.__na21253d601aa31a4612b438b)(Self)));
            return result;
        }

        [Elrevia.Delphi.TMethod((System.UInt32)(4))]
        public static bool InheritsFrom(TBoldDefaultTaggedValues.MetaClass Self, Elrevia.Delphi.__na21253d601aa31a4612b438b AClass) {
            bool result;
            result = TObjectHelper.InheritsFrom(((Elrevia.Delphi.__na21253d601aa31a4612b438b)(Self)), AClass);
            return result;
        }

        [Elrevia.Delphi.TMethod((System.UInt32)(4))]
        public static System.Reflection.MemberInfo MethodAddress(TBoldDefaultTaggedValues.MetaClass Self, [In] string AName) {
            System.Reflection.MemberInfo result;
            result = TObjectHelper.MethodAddress(((Elrevia.Delphi.__na21253d601aa31a4612b438b)(Self)), AName);
            return result;
        }

        [Elrevia.Delphi.TMethod((System.UInt32)(4))]
        public static string MethodName(TBoldDefaultTaggedValues.MetaClass Self, System.Reflection.MemberInfo ACode) {
            string result;
            result = TObjectHelper.MethodName(((Elrevia.Delphi.__na21253d601aa31a4612b438b)(Self)), ACode);
            return result;
        }

        public object FieldAddress([In] string AName) {
            object result;
            result = TObjectHelper.FieldAddress(this, AName);
            return result;
        }

        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Forces the type initializer of Units.BoldDefaultTaggedValues to run before this class is
        /// first used. RunClassConstructor does nothing if that initializer has already run.
        /// </summary>
        static TBoldDefaultTaggedValues() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BoldDefaultTaggedValues.Units.BoldDefaultTaggedValues).TypeHandle);
        }
    }
}
