/*
 * Initializes this unit by forcing, in order, the System, ElementHandle, Classes, DesignEditors
 * and DesignIntf class constructors, then calling the empty _InitUnit.
 */
namespace Eco.Vcl.Design.Units {
    using System.Runtime.CompilerServices;
    using Eco.Vcl;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Design;


    public sealed class ExpressionPropertyEditor {
        
        public static void _InitUnit() {}
        
        static ExpressionPropertyEditor() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            // ElementHandle is started before Classes here. Each call runs that type's initializer
            // immediately if it has not yet run, so the written sequence is the order in which
            // they execute.
            RuntimeHelpers.RunClassConstructor(typeof(Eco.Vcl.Units.ElementHandle).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignEditors).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignIntf).TypeHandle);
            _InitUnit();
        }
    }
}
