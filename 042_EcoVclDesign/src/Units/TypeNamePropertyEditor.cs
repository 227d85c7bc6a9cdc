/*
 * Initializes the unit that TTypeNameProperty's static constructor starts, forcing ten dependency
 * class constructors before the empty _InitUnit. The chain reaches further through
 * TypeNameSelector. TTypeNameProperty starts this class, this class starts TypeNameSelector, and
 * TypeNameSelector starts Consts, so Consts is already initialized when this class requests it
 * itself.
 */
namespace Eco.Vcl.Design.Units {
    using System.Runtime.CompilerServices;
    using Eco.Handles;
    using Eco.Vcl;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Design;


    public sealed class TypeNamePropertyEditor {
        
        public static void _InitUnit() {}
        
        static TypeNamePropertyEditor() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Eco.Vcl.Units.Roothandle).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Eco.Vcl.Units.Columns).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignEditors).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignIntf).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(TypeNameSelector).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
            _InitUnit();
        }
    }
}
