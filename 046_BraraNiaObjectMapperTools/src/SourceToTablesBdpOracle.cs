namespace BraraNia.ObjectMapper.Tools
{
    using System;
    using System.Data;
    using Elrevia.Data.Provider;
    using BraraNia.NPersist.Framework;
    using BraraNia.NPersist.Framework.Mapping;

    /// <summary>
    /// Oracle source: foreign keys from the ALL_CONSTRAINTS and ALL_CONS_COLUMNS views of the connected user.
    /// </summary>
    public class SourceToTablesBdpOracle : SourceToTablesBdpGeneric
    {
        #region Abstract functions

        /// <summary>
        /// The table's foreign key columns with the table and column each points at.
        /// </summary>
        public override object GetForeignKeysInfo(IContext ctx, BdpConnection con, ITableMap tableMap)
        {
            return this.ReadForeignKeys(con,
                "SELECT fk.COLUMN_NAME AS FK_COLUMN, pk.TABLE_NAME AS PK_TABLE, pk.COLUMN_NAME AS PK_COLUMN, c.CONSTRAINT_NAME AS FK_NAME " +
                "FROM ALL_CONSTRAINTS c " +
                "JOIN ALL_CONS_COLUMNS fk ON fk.OWNER = c.OWNER AND fk.CONSTRAINT_NAME = c.CONSTRAINT_NAME " +
                "JOIN ALL_CONS_COLUMNS pk ON pk.OWNER = c.R_OWNER AND pk.CONSTRAINT_NAME = c.R_CONSTRAINT_NAME AND pk.POSITION = fk.POSITION " +
                "WHERE c.CONSTRAINT_TYPE = 'R' AND c.OWNER = USER AND c.TABLE_NAME = ?", tableMap);
        }

        public override void CheckIfForeignKey(string colName, ITableMap tableMap, object resultForKey, ref bool isForKey, ref string primKeyTable, ref string primKeyCol, ref string forKeyName)
        {
            this.FindForeignKey(colName, resultForKey, ref isForKey, ref primKeyTable, ref primKeyCol, ref forKeyName);
        }

        /// <summary>
        /// Oracle has no auto-increment columns (keys come from sequences), so nothing is read.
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
            return "\"" + name + "\"";
        }
    }
}
