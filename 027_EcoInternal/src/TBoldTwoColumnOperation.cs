/*
 * Adds a source column name and a target column name to the two-table operation. Both are fixed at
 * construction and are read-only. TBoldMoveData uses this pair for its own link in a chain.
 */
namespace Eco.Internal
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using Eco.Persistence.ORMapping;
    
    
    public  class TBoldTwoColumnOperation : TBoldTwoTableOperation
    {
        /// <summary>
        /// Kept as plain unquoted names; the SQL builders quote them when they write statements.
        /// </summary>
        private string fSourceColumn;

        private string fTargetColumn;

        public TBoldTwoColumnOperation(TBoldDataBaseEvolutorScript Script, AliasDefinition SourceAlias, AliasDefinition TargetAlias, string SourceColumn, string TargetColumn):
                base(Script, SourceAlias, TargetAlias)
        {
            fSourceColumn = SourceColumn;
            fTargetColumn = TargetColumn;
        }

        [Browsable(false)]
        public string SourceColumn
        {
            get
            {
                return fSourceColumn;
            }
        }

        [Browsable(false)]
        public string TargetColumn
        {
            get
            {
                return fTargetColumn;
            }
        }

        /// <summary>
        /// Forces the Units.BoldDbEvolutorScript class constructor to run first.
        /// </summary>
        static TBoldTwoColumnOperation()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.BoldDbEvolutorScript).TypeHandle);
        }
    }
}
