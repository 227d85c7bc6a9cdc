/*
 * Declares one region-definition byte code, 100. When the class is first used, its static
 * constructor initializes Elrevia.Delphi.Units.System and then BoldUtils before calling its empty
 * initialization method.
 */
using Elrevia.Delphi.Units;
using System.Runtime.CompilerServices;
namespace Eco.Internal.Units
{
    public sealed class BoldRegionDefinitions
    {
        public const byte beRegionDefinitionClearing = 100;
        public static void InitializeRegionDefinitions()
        {
        }
        static BoldRegionDefinitions()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldUtils).TypeHandle);
            InitializeRegionDefinitions();
        }
    }
}
