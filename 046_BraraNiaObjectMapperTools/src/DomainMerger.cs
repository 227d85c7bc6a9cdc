namespace BraraNia.ObjectMapper.Tools
{
    using System;
    using BraraNia.NPersist.Framework.Mapping;

    /// <summary>
    /// Merges the tables of one domain's source map into another's: missing tables and columns are
    /// added, and the key settings (primary key, foreign key and the key they point at) of existing
    /// columns are taken over.
    /// </summary>
    public class DomainMerger
    {
        public DomainMerger()
        {
        }

        /// <summary>
        /// Neither map may be null. Nothing happens when the source domain has no source map.
        /// Calling it again is harmless, because existing tables and columns are found by name and
        /// updated rather than duplicated.
        /// </summary>
        public static void MergeDomains(IDomainMap targetDomainMap, IDomainMap sourceDomainMap)
        {
            ISourceMap from = sourceDomainMap.GetSourceMap();
            if (from == null)
            {
                return;
            }
            ISourceMap to = targetDomainMap.GetSourceMap();
            if (to == null)
            {
                to = new SourceMap();
                to.Name = from.Name;
                to.ConnectionString = from.ConnectionString;
                to.ProviderType = from.ProviderType;
                to.SourceType = from.SourceType;
                to.Schema = from.Schema;
                to.DomainMap = targetDomainMap;
                // Points the target domain at the new source map through the name copied above.
                targetDomainMap.Source = to.Name;
            }
            foreach (ITableMap fromTable in from.TableMaps)
            {
                ITableMap toTable = to.GetTableMap(fromTable.Name);
                if (toTable == null)
                {
                    toTable = new TableMap();
                    toTable.Name = fromTable.Name;
                    // No separate add is made, so the new table is reachable only through this
                    // SourceMap link. The same holds for new columns and their TableMap.
                    toTable.SourceMap = to;
                }
                foreach (IColumnMap fromColumn in fromTable.ColumnMaps)
                {
                    IColumnMap toColumn = toTable.GetColumnMap(fromColumn.Name);
                    if (toColumn == null)
                    {
                        toColumn = new ColumnMap();
                        toColumn.Name = fromColumn.Name;
                        toColumn.DataType = fromColumn.DataType;
                        toColumn.SpecificDataType = fromColumn.SpecificDataType;
                        toColumn.Size = fromColumn.Size;
                        toColumn.Precision = fromColumn.Precision;
                        toColumn.Scale = fromColumn.Scale;
                        toColumn.AllowNulls = fromColumn.AllowNulls;
                        toColumn.IsAutoIncrease = fromColumn.IsAutoIncrease;
                        toColumn.TableMap = toTable;
                    }
                    // Key settings are copied for every column, new or existing, so a repeated
                    // merge overwrites key edits made on the target. PrimaryKeyTable and
                    // PrimaryKeyColumn are copied even for columns that are not foreign keys.
                    toColumn.IsPrimaryKey = fromColumn.IsPrimaryKey;
                    toColumn.IsForeignKey = fromColumn.IsForeignKey;
                    toColumn.PrimaryKeyTable = fromColumn.PrimaryKeyTable;
                    toColumn.PrimaryKeyColumn = fromColumn.PrimaryKeyColumn;
                    // A primary key column is forced non-nullable. A column that stops being a key
                    // keeps whatever AllowNulls it already had.
                    if (fromColumn.IsPrimaryKey)
                    {
                        toColumn.AllowNulls = false;
                    }
                }
            }
        }
    }
}
