using System.Runtime.CompilerServices;
namespace Eco.Internal.Units
{
    /// <summary>
    /// The unit ObjectListPropertyAdapter: its initialization runs the units it uses first.
    /// </summary>
    public sealed class ObjectListPropertyAdapter
    {
        public static void Initialize()
        {
        }
        static ObjectListPropertyAdapter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldSystem).TypeHandle);
            Initialize();
        }
    }
}
