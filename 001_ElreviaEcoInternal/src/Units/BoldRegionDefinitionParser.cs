using System.Runtime.CompilerServices;
namespace Eco.Internal.Units
{
    /// <summary>
    /// The unit BoldRegionDefinitionParser: its initialization runs the System unit first.
    /// </summary>
    public sealed class BoldRegionDefinitionParser
    {
        public static void Initialize()
        {
        }
        static BoldRegionDefinitionParser()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            Initialize();
        }
    }
}
