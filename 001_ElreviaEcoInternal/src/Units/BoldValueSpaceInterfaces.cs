using System.Runtime.CompilerServices;
namespace Eco.Internal.Units
{
    /// <summary>
    /// The unit BoldValueSpaceInterfaces: its initialization runs the System unit first.
    /// </summary>
    public sealed class BoldValueSpaceInterfaces
    {
        public static void Initialize()
        {
        }
        static BoldValueSpaceInterfaces()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            Initialize();
        }
    }
}
