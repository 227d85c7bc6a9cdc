namespace BraraNia.ObjectMapper.Tools
{
    using System;
    using System.Data;
    using Elrevia.Data.Provider;
    using BraraNia.NPersist.Framework;
    using BraraNia.NPersist.Framework.Mapping;

    /// <summary>
    /// Interbase/Firebird source: foreign keys from the RDB$ system tables.
    /// </summary>
    public class SourceToTablesBdpInterbase : SourceToTablesBdpGeneric
    {
        #region Abstract functions

        /// <summary>
        /// The table's foreign key columns with the table and column each points at.
        /// </summary>
        public override object GetForeignKeysInfo(IContext ctx, BdpConnection con, ITableMap tableMap)
        {
            // Index segments of the foreign key and of the referenced unique key are paired by
            // field position, so each column of a compound key meets its own referenced column.
            // RDB$ names come back padded, which FindForeignKey trims.
            return this.ReadForeignKeys(con,
                "SELECT fs.RDB$FIELD_NAME AS FK_COLUMN, pc.RDB$RELATION_NAME AS PK_TABLE, ps.RDB$FIELD_NAME AS PK_COLUMN, fc.RDB$CONSTRAINT_NAME AS FK_NAME " +
                "FROM RDB$RELATION_CONSTRAINTS fc " +
                "JOIN RDB$REF_CONSTRAINTS r ON r.RDB$CONSTRAINT_NAME = fc.RDB$CONSTRAINT_NAME " +
                "JOIN RDB$RELATION_CONSTRAINTS pc ON pc.RDB$CONSTRAINT_NAME = r.RDB$CONST_NAME_UQ " +
                "JOIN RDB$INDEX_SEGMENTS fs ON fs.RDB$INDEX_NAME = fc.RDB$INDEX_NAME " +
                "JOIN RDB$INDEX_SEGMENTS ps ON ps.RDB$INDEX_NAME = pc.RDB$INDEX_NAME AND ps.RDB$FIELD_POSITION = fs.RDB$FIELD_POSITION " +
                "WHERE fc.RDB$CONSTRAINT_TYPE = 'FOREIGN KEY' AND fc.RDB$RELATION_NAME = ?", tableMap);
        }

        public override void CheckIfForeignKey(string colName, ITableMap tableMap, object resultForKey, ref bool isForKey, ref string primKeyTable, ref string primKeyCol, ref string forKeyName)
        {
            this.FindForeignKey(colName, resultForKey, ref isForKey, ref primKeyTable, ref primKeyCol, ref forKeyName);
        }

        /// <summary>
        /// Interbase has no auto-increment columns (keys come from generators), so nothing is read.
        /// </summary>
        public override object GetAutoIncreaserInfo(IContext ctx, BdpConnection con, ITableMap tableMap)
        {
            return null;
        }

        /// <summary>
        /// Leaves isAutoInc as the schema reported it.
        /// </summary>
        public override void CheckIfAutoIncreaser(string colName, ITableMap tableMap, object resultAutoInc, ref bool isAutoInc, ref long incSeed, ref long incInc)
        {
        }

        #endregion

        /// <summary>
        /// Double-quoted names are case-sensitive in Interbase, so the table name must match
        /// exactly how the catalog stores it.
        /// </summary>
        protected override string QuoteName(string name)
        {
            return "\"" + name + "\"";
        }
    }
}
