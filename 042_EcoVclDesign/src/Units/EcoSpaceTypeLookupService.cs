namespace Eco.Vcl.Design.Units {
    using System.Runtime.CompilerServices;
    using Eco.Handles;


    public sealed class EcoSpaceTypeLookupService {
        
        public static void _InitUnit() {}
        
        /// <summary>
        /// Only System is initialized first; the unit's class, TEcoSpaceTypeLookupService, asks the
        /// IDE's projects when it is called.
        /// </summary>
        static EcoSpaceTypeLookupService() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            _InitUnit();
        }
    }
}
