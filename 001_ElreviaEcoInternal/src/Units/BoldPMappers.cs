using System.Runtime.CompilerServices;
namespace Eco.Internal.Units
{
    /// <summary>
    /// The unit BoldPMappers: its initialization runs the System unit first.
    /// </summary>
    public sealed class BoldPMappers
    {
        public static void Initialize()
        {
        }
        static BoldPMappers()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            Initialize();
        }
    }
}
