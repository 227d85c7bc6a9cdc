/*
 * A static constructor forces the Delphi System unit's class constructor to run and then calls the
 * empty Init. The nested EventTester class only declares one private TEventTester field.
 */
namespace Eco.Vcl.Design.Units {
    using Eco.Handles.Design;
    
    
    public sealed class ContextCreatorManager {
        
        static ContextCreatorManager() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Vcl.Design.Units.ContextCreatorManager).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            Init();
        }
        
        public static void Init() {
        }
        
        private class EventTester {
            
            private TEventTester TEventTester;
        }
    }
}
