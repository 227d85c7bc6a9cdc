using System.Runtime.CompilerServices;
namespace Eco.Internal.Units
{
    /// <summary>
    /// The unit BoldPSDescriptionsSQL: IndexSqlName holds the slot of the SQL-name index of the description
    /// lists (set when the first list is made; every list adds that index first).
    /// </summary>
    public sealed class BoldPSDescriptionsSQL
    {
        public static int IndexSqlName;

        public static void Initialize()
        {
        }
        static BoldPSDescriptionsSQL()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            Initialize();
        }
    }
}
