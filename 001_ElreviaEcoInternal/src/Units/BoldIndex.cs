using System.Runtime.CompilerServices;
namespace Eco.Internal.Units
{
    /// <summary>
    /// The unit BoldIndex: its initialization runs the System unit first.
    /// </summary>
    public sealed class BoldIndex
    {
        public static void Initialize()
        {
        }
        static BoldIndex()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            Initialize();
        }
    }
}
