/*
 * Initializes this unit by running the class constructors of the System, Classes, DesignEditors
 * and DesignIntf unit types in that order, then calls the empty _InitUnit.
 */
namespace Eco.Vcl.Design.Units {
    using System.Runtime.CompilerServices;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Design;


    public sealed class EcoSpaceTypeEditor {
        
        public static void _InitUnit() {}
        
        /// <summary>
        /// Each dependency's initializer runs at most once, however many units request it.
        /// </summary>
        static EcoSpaceTypeEditor() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignEditors).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignIntf).TypeHandle);
            _InitUnit();
        }
    }
}
