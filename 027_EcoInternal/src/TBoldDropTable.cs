/*
 * Logs and runs the statement that drops one table. The database configuration forms the SQL from
 * the quoted table name.
 */
namespace Eco.Internal
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    
    
    public  class TBoldDropTable : TBoldScriptOperation
    {
        private string fTableName;

        public TBoldDropTable(TBoldDataBaseEvolutorScript Script, string TableName):
                base(Script)
        {
            fTableName = TableName;
        }

        public void Execute()
        {
            Script.Comment(Units.DBEvolutorConst.sLogDropTable, new object[]{TableName});
            // The table name is quoted here, not by the configuration.
            Script.ExecuteSQL(Script.fSQLDataBaseConfig.GetDropTableQuery(QuoteName(TableName)));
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
        /// Forces the Units.BoldDbEvolutorScript class constructor to run first.
        /// </summary>
        static TBoldDropTable()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.BoldDbEvolutorScript).TypeHandle);
        }
    }
}
