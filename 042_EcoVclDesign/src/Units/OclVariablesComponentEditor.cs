/*
 * Initializes this unit by forcing the System, Classes, DesignEditors and DesignIntf class
 * constructors in that order and then calling the empty _InitUnit. It uses the same list as the
 * EcoSpaceTypeEditor unit.
 */
namespace Eco.Vcl.Design.Units {
    using System.Runtime.CompilerServices;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Design;


    public sealed class OclVariablesComponentEditor {
        
        public static void _InitUnit() {}
        
        static OclVariablesComponentEditor() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignEditors).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignIntf).TypeHandle);
            // Runs only after all four dependencies have been initialized.
            _InitUnit();
        }
    }
}
