using System.Runtime.CompilerServices;
namespace Eco.Internal.Units
{
    /// <summary>
    /// The unit BoldTaggedValueSupport: its initialization runs the System unit first.
    /// </summary>
    public sealed class BoldTaggedValueSupport
    {
        public static void Initialize()
        {
        }
        static BoldTaggedValueSupport()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            Initialize();
        }
    }
}
