/*
 * Logs and runs the statement that drops one index of a table. The SQL text comes from the
 * script's database configuration, which is given the quoted table and index names.
 */
namespace Eco.Internal
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    
    
    public  class TBoldDropIndex : TBoldScriptOperation
    {
        private string fIndexName;

        private string fTableName;

        public TBoldDropIndex(TBoldDataBaseEvolutorScript Script, string IndexName, string TableName):
                base(Script)
        {
            fIndexName = IndexName;
            fTableName = TableName;
        }

        public void Execute()
        {
            Script.Comment(Units.DBEvolutorConst.sLogDropIndex, new object[]{IndexName});
            // Both names pass through QuoteName before the configuration builds its
            // database-specific query.
            Script.ExecuteSQL(Script.fSQLDataBaseConfig.GetDropIndexQuery(QuoteName(TableName), QuoteName(IndexName)));
        }

        [Browsable(false)]
        public string IndexName
        {
            get
            {
                return fIndexName;
            }
        }

        [Browsable(false)]
        public string TableName
        {
            get
            {
                return fTableName;
            }
        }

        /// <summary>
        /// Forces the Units.BoldDbEvolutorScript class constructor to run before this class is
        /// first used.
        /// </summary>
        static TBoldDropIndex()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.BoldDbEvolutorScript).TypeHandle);
        }
    }
}
