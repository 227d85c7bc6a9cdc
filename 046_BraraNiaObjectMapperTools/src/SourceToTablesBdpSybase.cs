namespace BraraNia.ObjectMapper.Tools
{
    using System;
    using System.Data;
    using Elrevia.Data.Provider;
    using BraraNia.NPersist.Framework;
    using BraraNia.NPersist.Framework.Mapping;

    /// <summary>
    /// Sybase source: foreign keys from sysreferences (up to four key columns a constraint).
    /// </summary>
    public class SourceToTablesBdpSybase : SourceToTablesBdpGeneric
    {
        #region Abstract functions

        /// <summary>
        /// The table's foreign key columns with the table and column each points at.
        /// </summary>
        public override object GetForeignKeysInfo(IContext ctx, BdpConnection con, ITableMap tableMap)
        {
            return this.ReadForeignKeys(con,
                "SELECT fc.name AS FK_COLUMN, pt.name AS PK_TABLE, pc.name AS PK_COLUMN, o.name AS FK_NAME " +
                "FROM sysreferences r " +
                "JOIN sysobjects ft ON ft.id = r.tableid " +
                "JOIN sysobjects pt ON pt.id = r.reftabid " +
                "JOIN sysobjects o ON o.id = r.constrid " +
                "JOIN syscolumns fc ON fc.id = r.tableid AND fc.colid IN (r.fokey1, r.fokey2, r.fokey3, r.fokey4) " +
                "JOIN syscolumns pc ON pc.id = r.reftabid AND ((fc.colid = r.fokey1 AND pc.colid = r.refkey1) OR (fc.colid = r.fokey2 AND pc.colid = r.refkey2) OR (fc.colid = r.fokey3 AND pc.colid = r.refkey3) OR (fc.colid = r.fokey4 AND pc.colid = r.refkey4)) " +
                "WHERE ft.name = ?", tableMap);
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
    }
}
