/*
 * Implements ITaggedValueImporter on top of the default table. Each importer builds its own
 * TBoldDefaultTaggedValues in the constructor. ImportTaggedValues picks the defaults that match
 * the element's UmlClass name and passes them, with the Rose item, to ImportDefaultedTaggedValues.
 * In that call the tool name is "BoldStdUML" and default values are written. The remaining members
 * only forward to TObjectHelper.
 */
namespace BoldTaggedValueImporter {
    using Elrevia.Delphi;
    using System;
    using Rose98;
    using System.Runtime.InteropServices;
    using Eco.ModelLayer;

    [Elrevia.Delphi.TUnitName("BoldTaggedValueImporter")]
    public partial class TBoldTaggedValueImporter : RosePropertySupport.ITaggedValueImporter {
        /// <summary>
        /// Built once per importer, so every ImportTaggedValues call on the same instance reads the
        /// same table.
        /// </summary>
        internal BoldDefaultTaggedValues.TBoldDefaultTaggedValues fDefaultTVs;

        /// <summary>
        /// The table must exist before ImportTaggedValues runs; it is created here and never
        /// replaced.
        /// </summary>
        public TBoldTaggedValueImporter() {
            fDefaultTVs = new BoldDefaultTaggedValues.TBoldDefaultTaggedValues();
        }

        /// <summary>
        /// If UmlClass.Name is "Attribute", the twelve attribute defaults drive the import. A name
        /// with no entry yields null, and nothing is imported. "BoldStdUML" becomes the tool for
        /// tags that do not split into a tool part. Passing true for DoSetDefaultValue writes each
        /// default that is neither forced nor overridden on the item. A null UMLElement throws
        /// before the call is made.
        /// </summary>
        public void ImportTaggedValues(Rose98.IRoseItem RoseItem, Eco.ModelLayer.ModelElement UMLElement, bool force) {
            RosePropertySupport.TRosePropertySupport.ImportDefaultedTaggedValues(RosePropertySupport.TRosePropertySupport.MetaClass.Instance, RoseItem, UMLElement,
                fDefaultTVs.GetDefaultForUmlClassName(UMLElement.AsIObject().UmlClass.Name), "BoldStdUML", true, force);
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
        public static string ClassName(TBoldTaggedValueImporter.MetaClass Self) {
            string result;
            result = TObjectHelper.ClassName(((Elrevia.Delphi.__na21253d601aa31a4612b438b)(Self)));
            return result;
        }

        [Elrevia.Delphi.TMethod((System.UInt32)(4))]
        public static bool ClassNameIs(TBoldTaggedValueImporter.MetaClass Self, [In] string Name) {
            bool result;
            result = TObjectHelper.ClassNameIs(((Elrevia.Delphi.__na21253d601aa31a4612b438b)(Self)), Name);
            return result;
        }

        [Elrevia.Delphi.TMethod((System.UInt32)(4))]
        [return: Elrevia.Delphi.TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public static __na21253d601aa31a4612b438b ClassParent(TBoldTaggedValueImporter.MetaClass Self) {
            Elrevia.Delphi.__na21253d601aa31a4612b438b result = TObjectHelper.ClassParent(((Elrevia.Delphi.__na21253d601aa31a4612b438b)(Self)));
            return result;
        }

        [Elrevia.Delphi.TMethod((System.UInt32)(4))]
        public static System.Type ClassInfo(TBoldTaggedValueImporter.MetaClass Self) {
            System.Type result;
            result = TObjectHelper.ClassInfo(((Elrevia.Delphi.__na21253d601aa31a4612b438b)(Self)));
            return result;
        }

        [Elrevia.Delphi.TMethod((System.UInt32)(4))]
        public static bool InheritsFrom(TBoldTaggedValueImporter.MetaClass Self, Elrevia.Delphi.__na21253d601aa31a4612b438b AClass) {
            bool result;
            result = TObjectHelper.InheritsFrom(((Elrevia.Delphi.__na21253d601aa31a4612b438b)(Self)), AClass);
            return result;
        }

        [Elrevia.Delphi.TMethod((System.UInt32)(4))]
        public static System.Reflection.MemberInfo MethodAddress(TBoldTaggedValueImporter.MetaClass Self, [In] string AName) {
            System.Reflection.MemberInfo result;
            result = TObjectHelper.MethodAddress(((Elrevia.Delphi.__na21253d601aa31a4612b438b)(Self)), AName);
            return result;
        }

        [Elrevia.Delphi.TMethod((System.UInt32)(4))]
        public static string MethodName(TBoldTaggedValueImporter.MetaClass Self, System.Reflection.MemberInfo ACode) {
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

        static TBoldTaggedValueImporter() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BoldTaggedValueImporter.Units.BoldTaggedValueImporter).TypeHandle);
        }
    }
}
