using System.Runtime.CompilerServices;
namespace Eco.Internal.Units
{
    /// <summary>
    /// The unit ObjectReferencePropertyAdapter: its initialization runs the units it uses first.
    /// </summary>
    public sealed class ObjectReferencePropertyAdapter
    {
        public static void Initialize()
        {
        }
        static ObjectReferencePropertyAdapter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldSystem).TypeHandle);
            Initialize();
        }
    }
}
