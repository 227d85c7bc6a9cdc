/*
 * Does no work of its own. The static constructor forces the type initializers of the ten listed
 * classes, BoldLockRegions among them, in the given order, then calls an empty initialization
 * method.
 */
using Elrevia.Delphi.Units;
using System.Runtime.CompilerServices;
namespace Eco.Internal.Units
{
    public sealed class BoldOptimisticLockingSupport
    {
        public static void InitializeOptimisticLocking()
        {
        }
        static BoldOptimisticLockingSupport()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldSystem).TypeHandle);
            // Initializing BoldLockRegions runs its own chain, so types such as BoldDefs are
            // already initialized before their own line runs. RunClassConstructor does nothing for
            // a type that is already initialized.
            RuntimeHelpers.RunClassConstructor(typeof(BoldLockRegions).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldDefs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldIndexableList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldTaggedValueSupport).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BORepresentationConst).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldSystemRT).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldValueSpaceInterfaces).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldValueInterfaces).TypeHandle);
            InitializeOptimisticLocking();
        }
    }
}
