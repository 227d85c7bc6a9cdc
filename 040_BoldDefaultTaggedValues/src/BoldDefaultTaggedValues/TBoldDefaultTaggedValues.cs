namespace BoldDefaultTaggedValues {
    using System;
    using System.Collections;
    using Elrevia.Delphi;
    using System.Runtime.InteropServices;

    [Elrevia.Delphi.TUnitName("BoldDefaultTaggedValues")]
    public partial class TBoldDefaultTaggedValues {

        /// <summary>
        /// Lookup table from a model element kind name ("AssociationEnd", "Association",
        /// "Attribute", "Class", "Method", "Package") to its default tagged values. Keys are
        /// case-sensitive strings.
        /// </summary>
        internal Hashtable ht;

        /// <summary>
        /// Each Install method builds one default collection and registers it under one kind name.
        /// Hashtable.Add throws on a duplicate key, so calling any of them twice on the same
        /// instance fails.
        /// </summary>
        internal void InstallAssociationEndTVs() {
            Eco.UmlRt.Impl.TaggedValueCollectionImpl vL;
            vL = new Eco.UmlRt.Impl.TaggedValueCollectionImpl();
            vL.Add("Bold.Ordered", "False");
            // "<Name>" is stored as literal text; nothing here substitutes the element's name into
            // it.
            vL.Add("Bold.ColumnName", "<Name>");
            vL.Add("Bold.Embed", "True");
            // Empty string is a real default value, not an absent one, so the importer still
            // writes it when defaults are applied.
            vL.Add("Bold.DerivationOCL", "");
            vL.Add("Bold.VirtualDerive", "True");
            vL.Add("Bold.DeleteAction", "<Default>");
            vL.Add("Bold.FormerNames", "");
            vL.Add("Bold.DefaultRegionMode", "Default");
            vL.Add("Bold.Changeability", "changeable");
            ht.Add("AssociationEnd", vL);
        }

        internal void InstallAssociationTVs() {
            Eco.UmlRt.Impl.TaggedValueCollectionImpl vL;
            vL = new Eco.UmlRt.Impl.TaggedValueCollectionImpl();
            vL.Add("Bold.LinkClassName", "<Name>");
            vL.Add("Bold.FormerNames", "");
            // Plain "persistence" has no "." prefix, so the importer reads it under its default
            // tool rather than as "Bold".
            vL.Add("persistence", "persistent");
            ht.Add("Association", vL);
        }

        internal void InstallAttributeTVs() {
            Eco.UmlRt.Impl.TaggedValueCollectionImpl vL;
            vL = new Eco.UmlRt.Impl.TaggedValueCollectionImpl();
            // Default attribute length is the text "255"; every value in these tables is a string,
            // whatever type it names.
            vL.Add("Bold.Length", "255");
            vL.Add("Bold.AllowNULL", "False");
            vL.Add("Bold.DelayedFetch", "False");
            vL.Add("Bold.ColumnName", "<Name>");
            vL.Add("Bold.PMapper", "<Default>");
            vL.Add("Bold.DerivationOCL", "");
            vL.Add("Bold.VirtualDerive", "True");
            vL.Add("Bold.ReverseDerive", "False");
            vL.Add("Bold.AttributeKind", "Bold");
            vL.Add("Bold.FormerNames", "");
            vL.Add("Bold.DefaultDBValue", "");
            vL.Add("persistence", "persistent");
            ht.Add("Attribute", vL);
        }

        internal void InstallClassTVs() {
            Eco.UmlRt.Impl.TaggedValueCollectionImpl vL;
            vL = new Eco.UmlRt.Impl.TaggedValueCollectionImpl();
            vL.Add("Bold.TableMapping", "Own");
            vL.Add("Bold.TableName", "<Name>");
            vL.Add("Bold.DefaultStringRepresentation", "");
            vL.Add("Bold.DerivationExpressions", "");
            vL.Add("Bold.Versioned", "False");
            vL.Add("Bold.OptimisticLocking", "<Default>");
            vL.Add("Bold.FormerNames", "");
            vL.Add("Bold.GenerateDefaultRegion", "True");
            vL.Add("Bold.Constraints", "");
            ht.Add("Class", vL);
        }

        internal void InstallMethodTVs() {
            Eco.UmlRt.Impl.TaggedValueCollectionImpl vL;
            vL = new Eco.UmlRt.Impl.TaggedValueCollectionImpl();
            vL.Add("Bold.OperationKind", "Common");
            vL.Add("Bold.OverrideInAllSubclasses", "False");
            vL.Add("Bold.IsClassMethod", "False");
            vL.Add("Bold.Constraints", "");
            ht.Add("Method", vL);
        }

        internal void InstallPackageTVs() {
            Eco.UmlRt.Impl.TaggedValueCollectionImpl vL;
            vL = new Eco.UmlRt.Impl.TaggedValueCollectionImpl();
            vL.Add("Bold.GenerateMultiplicityConstraints", "True");
            vL.Add("Bold.DefaultSuperClass", "");
            vL.Add("Bold.DefaultLinkClassSuperClass", "");
            vL.Add("Bold.RootClass", "");
            vL.Add("Bold.UseTimestamp", "True");
            vL.Add("Bold.UseClockLog", "True");
            vL.Add("Bold.UpdateWholeObjects", "False");
            vL.Add("Bold.OptimisticLocking", "Off");
            vL.Add("Bold.RegionDefinitions", "");
            vL.Add("Bold.GenerateDefaultRegions", "False");
            vL.Add("Bold.ModelName", "BusinessClasses");
            vL.Add("Bold.Constraints", "");
            ht.Add("Package", vL);
        }

        /// <summary>
        /// The table is filled once here and never changed afterwards, so every lookup sees the
        /// same six kinds.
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
        /// Returns null for any name not installed, such as an unknown kind or a different letter
        /// case. ImportDefaultedTaggedValues treats null as "nothing to import".
        /// </summary>
        public Eco.UmlRt.ITaggedValueCollection GetDefaultForUmlClassName(string Name) {
            Eco.UmlRt.ITaggedValueCollection result;
            result = ((Eco.UmlRt.ITaggedValueCollection)(ht[Name]));
            return result;
        }

        public void Free() {
            TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public __na21253d601aa31a4612b438b ClassType() {
            Elrevia.Delphi.__na21253d601aa31a4612b438b result = TObjectHelper.ClassType(this);
            return result;
        }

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
        /// Forces the unit's class constructor to run before any member of this class is used.
        /// </summary>
        static TBoldDefaultTaggedValues() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BoldDefaultTaggedValues.Units.BoldDefaultTaggedValues).TypeHandle);
        }
    }
}
