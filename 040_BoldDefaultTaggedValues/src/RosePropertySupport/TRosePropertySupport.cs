/*
 * Copies tool properties from an IRoseItem onto a model element as tagged values, guided by a
 * collection of defaults. For each default tag it works out a tool name and a property name. It
 * then writes either the item's property value or the tag's default value, under the original tag.
 * Only ImportDefaultedTaggedValues has logic; the other members forward to TObjectHelper. The
 * static constructor runs the initializer of Units.RosePropertySupport, which declares the
 * splitchar used to split tags.
 */
namespace RosePropertySupport {
    using Elrevia.Delphi;
    using System.Runtime.InteropServices;
    using Rose98;
    using Eco.UmlRt;
    using Eco.ModelLayer;
    using System.Collections;

    [Elrevia.Delphi.TUnitName("RosePropertySupport")]
    public partial class TRosePropertySupport {

        [Elrevia.Delphi.TMethod((System.UInt32)(4))]
        public static void ImportDefaultedTaggedValues(TRosePropertySupport.MetaClass Self, Rose98.IRoseItem RoseItem, Eco.ModelLayer.ModelElement UMLElement, Eco.UmlRt.ITaggedValueCollection DefaultTVs, string DefaultTool, bool DoSetDefaultValue, bool force) {
            // A null collection makes the whole call a no-op; the importer passes null when no
            // defaults exist for the element's class name.
            if ((object)DefaultTVs != null) {
                string[] parts;
                ITaggedValue taggedValue;
                string tool;
                string propertyName;
                // Uses the non-generic enumerator directly. The finally block disposes it when it
                // implements IDisposable, just as foreach would, even if a SetTaggedValue call
                // throws.
                System.Collections.IEnumerator enumerator = ((System.Collections.IEnumerable)(DefaultTVs)).GetEnumerator();
                try {
                    while (enumerator.MoveNext()) {
                        // Every item in the collection must be an ITaggedValue. Otherwise "as"
                        // gives null and reading Tag on the next line throws
                        // NullReferenceException.
                        taggedValue = enumerator.Current as Eco.UmlRt.ITaggedValue;
                        // Split always returns at least one element, even for an empty tag, so the
                        // else branch sees two or more parts.
                        parts = taggedValue.Tag.Split(RosePropertySupport.Units.RosePropertySupport.splitchar);
                        // With a single part the whole tag is the property name under DefaultTool.
                        // With more parts, the first is the tool and the second the property; for
                        // example, a tag that splits into A, B, C reads property B of tool A and
                        // ignores C.
                        if ((parts != null ? parts.Length : 0) == 1) {
                            tool = DefaultTool;
                            propertyName = parts[0];
                        } else {
                            tool = parts[0];
                            propertyName = parts[1];
                        }
                        // force reads the item's value whether or not the property is overridden;
                        // without force, only an overridden property is read. Otherwise the
                        // default is written only when DoSetDefaultValue is true, and the element
                        // is left untouched when it is false. For example, force false, not
                        // overridden and DoSetDefaultValue true stores taggedValue.Value. Both
                        // writes use the full unsplit tag as the name.
                        if (force || RoseItem.IsOverriddenProperty(tool, propertyName))
                            UMLElement.SetTaggedValue(taggedValue.Tag, RoseItem.GetPropertyValue(tool, propertyName));
                        else 
                            if (DoSetDefaultValue)
                                UMLElement.SetTaggedValue(taggedValue.Tag, taggedValue.Value);
                    }
                } finally {
                    // Runs even when the loop throws, so the enumerator is released before the
                    // exception leaves the method.
                    System.IDisposable disposeEnum = (enumerator as System.IDisposable);
                    if (disposeEnum != null)
                        disposeEnum.Dispose();
                    disposeEnum = null;
                    enumerator = null;
                }
            }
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
        public static string ClassName(TRosePropertySupport.MetaClass Self) {
            string result;
            result = TObjectHelper.ClassName(((Elrevia.Delphi.__na21253d601aa31a4612b438b)(Self)));
            return result;
        }

        [Elrevia.Delphi.TMethod((System.UInt32)(4))]
        public static bool ClassNameIs(TRosePropertySupport.MetaClass Self, [In] string Name) {
            bool result;
            result = TObjectHelper.ClassNameIs(((Elrevia.Delphi.__na21253d601aa31a4612b438b)(Self)), Name);
            return result;
        }

        [Elrevia.Delphi.TMethod((System.UInt32)(4))]
        [return: Elrevia.Delphi.TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public static __na21253d601aa31a4612b438b ClassParent(TRosePropertySupport.MetaClass Self) {
            Elrevia.Delphi.__na21253d601aa31a4612b438b result = TObjectHelper.ClassParent(((Elrevia.Delphi.__na21253d601aa31a4612b438b)(Self)));
            return result;
        }

        [Elrevia.Delphi.TMethod((System.UInt32)(4))]
        public static System.Type ClassInfo(TRosePropertySupport.MetaClass Self) {
            System.Type result;
            result = TObjectHelper.ClassInfo(((Elrevia.Delphi.__na21253d601aa31a4612b438b)(Self)));
            return result;
        }

        [Elrevia.Delphi.TMethod((System.UInt32)(4))]
        public static bool InheritsFrom(TRosePropertySupport.MetaClass Self, Elrevia.Delphi.__na21253d601aa31a4612b438b AClass) {
            bool result;
            result = TObjectHelper.InheritsFrom(((Elrevia.Delphi.__na21253d601aa31a4612b438b)(Self)), AClass);
            return result;
        }

        [Elrevia.Delphi.TMethod((System.UInt32)(4))]
        public static System.Reflection.MemberInfo MethodAddress(TRosePropertySupport.MetaClass Self, [In] string AName) {
            System.Reflection.MemberInfo result;
            result = TObjectHelper.MethodAddress(((Elrevia.Delphi.__na21253d601aa31a4612b438b)(Self)), AName);
            return result;
        }

        [Elrevia.Delphi.TMethod((System.UInt32)(4))]
        public static string MethodName(TRosePropertySupport.MetaClass Self, System.Reflection.MemberInfo ACode) {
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

        static TRosePropertySupport() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RosePropertySupport.Units.RosePropertySupport).TypeHandle);
        }
    }
}
