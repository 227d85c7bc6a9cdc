namespace BraraNia.ObjectMapper.Tools
{
    using System;
    using System.Data;
    using Elrevia.Data.Provider;
    using BraraNia.NPersist.Framework;
    using BraraNia.NPersist.Framework.Mapping;

    /// <summary>
    /// SQL Server source: foreign keys from the INFORMATION_SCHEMA views; identity columns are those the column schema marks auto-increment.
    /// </summary>
    public class SourceToTablesBdpSqlServer : SourceToTablesBdpGeneric
    {
        #region Abstract functions

        /// <summary>
        /// The table's foreign key columns with the table and column each points at.
        /// </summary>
        public override object GetForeignKeysInfo(IContext ctx, BdpConnection con, ITableMap tableMap)
        {
            return this.ReadForeignKeys(con,
                "SELECT fk.COLUMN_NAME AS FK_COLUMN, pk.TABLE_NAME AS PK_TABLE, pk.COLUMN_NAME AS PK_COLUMN, rc.CONSTRAINT_NAME AS FK_NAME " +
                "FROM INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS rc " +
                "JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE fk ON fk.CONSTRAINT_SCHEMA = rc.CONSTRAINT_SCHEMA AND fk.CONSTRAINT_NAME = rc.CONSTRAINT_NAME " +
                "JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE pk ON pk.CONSTRAINT_SCHEMA = rc.UNIQUE_CONSTRAINT_SCHEMA AND pk.CONSTRAINT_NAME = rc.UNIQUE_CONSTRAINT_NAME AND pk.ORDINAL_POSITION = fk.ORDINAL_POSITION " +
                "WHERE fk.TABLE_NAME = ?", tableMap);
        }

        public override void CheckIfForeignKey(string colName, ITableMap tableMap, object resultForKey, ref bool isForKey, ref string primKeyTable, ref string primKeyCol, ref string forKeyName)
        {
            this.FindForeignKey(colName, resultForKey, ref isForKey, ref primKeyTable, ref primKeyCol, ref forKeyName);
        }

        /// <summary>
        /// Identity columns come from the column schema (auto-increment), so nothing more is read.
        /// </summary>
        public override object GetAutoIncreaserInfo(IContext ctx, BdpConnection con, ITableMap tableMap)
        {
            return null;
        }

        public override void CheckIfAutoIncreaser(string colName, ITableMap tableMap, object resultAutoInc, ref bool isAutoInc, ref long incSeed, ref long incInc)
        {
        }

        #endregion

        protected override string QuoteName(string name)
        {
            return "[" + name + "]";
        }
    }
}
