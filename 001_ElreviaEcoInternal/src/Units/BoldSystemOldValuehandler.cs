/*
 * Carries no data or logic. Its static constructor makes sure four other types are initialized, in
 * the order System, BoldDefs, BoldSystem, BoldUtils, and then calls its empty initialization
 * method.
 */
using Elrevia.Delphi.Units;
using System.Runtime.CompilerServices;
namespace Eco.Internal.Units
{
    public sealed class BoldSystemOldValuehandler
    {
        public static void InitializeOldValueHandler()
        {
        }
        static BoldSystemOldValuehandler()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldDefs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldSystem).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldUtils).TypeHandle);
            InitializeOldValueHandler();
        }
    }
}
