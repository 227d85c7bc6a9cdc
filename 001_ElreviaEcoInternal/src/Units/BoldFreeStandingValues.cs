using System.Runtime.CompilerServices;
namespace Eco.Internal.Units
{
    /// <summary>
    /// The unit BoldFreeStandingValues: its initialization runs the units it uses first.
    /// </summary>
    public sealed class BoldFreeStandingValues
    {
        public static void Initialize()
        {
        }
        static BoldFreeStandingValues()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldSystem).TypeHandle);
            Initialize();
        }
    }
}
