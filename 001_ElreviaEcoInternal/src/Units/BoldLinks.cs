/*
 * Holds two global settings for multi-link consistency checking. The static constructor sets their
 * defaults first, then forces the type initializers of the classes it depends on, in the fixed
 * order listed, and finally calls its own empty initialization method.
 */
using Elrevia.Delphi.Units;
using System.Runtime.CompilerServices;
namespace Eco.Internal.Units
{
    public sealed class BoldLinks
    {
        public static bool BoldPerformMultilinkConsistencyCheck;
        public static int BoldPerformMultiLinkConsistenceCheckLimit;
        public static void InitializeLinks()
        {
        }
        static BoldLinks()
        {
            // These are assigned before the dependency initializers run. Any code those
            // initializers reach on this thread and that reads the fields therefore sees true and
            // 5000, not the defaults false and 0.
            BoldPerformMultilinkConsistencyCheck = true;
            BoldPerformMultiLinkConsistenceCheckLimit = 5000;
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldSystem).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldValueInterfaces).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldEcoSpaceLists).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldValueSpaceInterfaces).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldSorter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldDefs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldSystemRT).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldPortTemp).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BORepresentationConst).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldCommonConst).TypeHandle);
            InitializeLinks();
        }
    }
}
