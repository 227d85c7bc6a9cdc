/*
 * Initializes this unit by running, in a fixed order, the class constructors of the System,
 * Classes, DesignEditors and DesignIntf units, the ElementHandle and RootedHandle units, and
 * finally Consts, then calling the empty _InitUnit.
 */
namespace Eco.Vcl.Design.Units {
    using System.Runtime.CompilerServices;
    using Eco.Vcl;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Design;


    public sealed class HandleComponentEditors {
        
        public static void _InitUnit() {}
        
        static HandleComponentEditors() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignEditors).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignIntf).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Eco.Vcl.Units.ElementHandle).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Eco.Vcl.Units.RootedHandle).TypeHandle);
            // Consts is started last, after every other dependency of this unit.
            RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
            _InitUnit();
        }
    }
}
