/*
 * Initializes this unit by forcing the System, SysUtils and Consts class constructors in that
 * order, then calling the empty _InitUnit.
 */
namespace Eco.Vcl.Design.Units {
    using System.Runtime.CompilerServices;
    using Elrevia.Vcl;


    public sealed class ValidateForms {
        
        public static void _InitUnit() {}
        
        static ValidateForms() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
            _InitUnit();
        }
    }
}
