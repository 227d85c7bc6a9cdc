using Elrevia.Delphi;
using System.Runtime.CompilerServices;
namespace Eco.Internal.Units
{
    /// <summary>
    /// Resource keys for the free-standing values' error messages. Each value is this class's
    /// qualified name, a colon and the constant's own name.
    /// </summary>
    public sealed class BoldFreeStandingValuesConst
    {
        [TResourceKeyString]
        public const string sFreestandingTypeError = "Elrevia.Eco.Internal.BoldFreeStandingValuesConst:sFreestandingTypeError";
        public static void Initialize()
        {
        }
        static BoldFreeStandingValuesConst()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            Initialize();
        }
    }
}
