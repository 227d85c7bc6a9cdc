using System.Runtime.CompilerServices;
namespace Eco.Internal.Units
{
    /// <summary>
    /// The unit BoldValueInterfaces: its initialization runs the System unit first.
    /// </summary>
    public sealed class BoldValueInterfaces
    {
        public static void Initialize()
        {
        }
        static BoldValueInterfaces()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            Initialize();
        }
    }
}
