/*
 * Makes sure the Elrevia.Delphi.Units.System type is initialized before this class, then runs its
 * own empty initialization method.
 */
using Elrevia.Delphi.Units;
using System.Runtime.CompilerServices;
namespace Eco.Internal.Units
{
    public sealed class BoldEcoSpaceLists
    {
        public static void InitializeEcoSpaceLists()
        {
        }
        static BoldEcoSpaceLists()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            InitializeEcoSpaceLists();
        }
    }
}
