namespace BraraNia.ObjectMapper.Tools
{
    using System;
    using System.Collections;
    using System.Data;
    using Elrevia.Data.Provider;
    using Elrevia.Data.Schema;
    using BraraNia.NPersist.Framework;
    using BraraNia.NPersist.Framework.Mapping;

    /// <summary>
    /// Reads a database's schema through a BDP connection: tables from the metadata, primary keys
    /// from the primary key indices and columns from the schema of an empty result. Each engine
    /// says how it finds foreign keys and auto-increment columns, and how its native type names
    /// map to DbType. Existing table and column maps are updated, so a source map can be read again.
    /// </summary>
    public abstract class SourceToTablesBdpGeneric : ISourceToTables
    {

        #region Abstract functions

        /// <summary>
        /// Called once per table before its columns are read. The result is handed unchanged to
        /// CheckIfForeignKey for each column.
        /// </summary>
        public abstract object GetForeignKeysInfo(IContext ctx, BdpConnection con, ITableMap tableMap);

        /// <summary>
        /// Receives isForKey as false and the strings as empty. PrimaryKeyTable and
        /// PrimaryKeyColumn are stored only if isForKey comes back true.
        /// </summary>
        public abstract void CheckIfForeignKey(string colName, ITableMap tableMap, object resultForKey, ref bool isForKey, ref string primKeyTable, ref string primKeyCol, ref string forKeyName);

        /// <summary>
        /// Called once per table. The result is handed unchanged to CheckIfAutoIncreaser for each
        /// column.
        /// </summary>
        public abstract object GetAutoIncreaserInfo(IContext ctx, BdpConnection con, ITableMap tableMap);

        /// <summary>
        /// Receives isAutoInc as read from the schema, with seed and increment both 1. Only
        /// isAutoInc is kept afterwards.
        /// </summary>
        public abstract void CheckIfAutoIncreaser(string colName, ITableMap tableMap, object resultAutoInc, ref bool isAutoInc, ref long incSeed, ref long incInc);

        #endregion

        /// <summary>
        /// tablesForColumnIDs receives each table map under its table name.
        /// </summary>
        public virtual void SourceToTables(ISourceMap sourceMap, IDomainMap domainMap, ref Hashtable tablesForColumnIDs)
        {
            if (tablesForColumnIDs == null)
            {
                tablesForColumnIDs = new Hashtable();
            }
            BdpConnection con = new BdpConnection(sourceMap.ConnectionString);
            try
            {
                con.Open();
                ISQLMetaData metaData = con.GetMetaData();
                ArrayList tableMaps = new ArrayList();
                // All tables are mapped and registered before any columns are read, so every table
                // name is in tablesForColumnIDs before the first column pass.
                foreach (DataRow row in metaData.GetTables("", TableType.Table).Rows)
                {
                    string tableName = Convert.ToString(row["TableName"]);
                    ITableMap tableMap = sourceMap.GetTableMap(tableName);
                    if (tableMap == null)
                    {
                        tableMap = new TableMap();
                        tableMap.Name = tableName;
                        tableMap.SourceMap = sourceMap;
                    }
                    tablesForColumnIDs[tableName] = tableMap;
                    tableMaps.Add(tableMap);
                }
                foreach (ITableMap tableMap in tableMaps)
                {
                    // No context exists here, so the engine hooks always receive a null ctx.
                    this.ReadColumns(null, con, metaData, tableMap);
                }
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// The primary key, foreign key and auto-increment lookups all run before the schema reader
        /// opens, so only one reader is active on the connection at a time.
        /// </summary>
        protected virtual void ReadColumns(IContext ctx, BdpConnection con, ISQLMetaData metaData, ITableMap tableMap)
        {
            Hashtable primaryKeys = new Hashtable();
            foreach (DataRow row in metaData.GetIndices(tableMap.Name, IndexType.PrimaryKey).Rows)
            {
                // Names are lower-cased so that the lookup below ignores case.
                primaryKeys[Convert.ToString(row["ColumnName"]).ToLower()] = true;
            }
            object resultForKey = this.GetForeignKeysInfo(ctx, con, tableMap);
            object resultAutoInc = this.GetAutoIncreaserInfo(ctx, con, tableMap);
            DataTable schema;
            string[] typeNames;
            // The table name goes into the text through QuoteName. WHERE 1 = 0 returns no rows,
            // only the schema.
            BdpCommand command = new BdpCommand("SELECT * FROM " + this.QuoteName(tableMap.Name) + " WHERE 1 = 0", con);
            IDataReader reader = command.ExecuteReader(CommandBehavior.SchemaOnly | CommandBehavior.KeyInfo);
            try
            {
                schema = reader.GetSchemaTable();
                typeNames = new string[reader.FieldCount];
                for (int i = 0; i < typeNames.Length; i++)
                {
                    typeNames[i] = reader.GetDataTypeName(i);
                }
            }
            finally
            {
                reader.Close();
            }
            int ordinal = 0;
            foreach (DataRow row in schema.Rows)
            {
                // A schema row beyond the reader's field count gets an empty native type name.
                string typeName = ordinal < typeNames.Length ? typeNames[ordinal] : "";
                ordinal++;
                string colName = Convert.ToString(row["ColumnName"]);
                string colTypeName = typeName;
                IColumnMap columnMap = tableMap.GetColumnMap(colName);
                if (columnMap == null)
                {
                    columnMap = new ColumnMap();
                    columnMap.Name = colName;
                    columnMap.TableMap = tableMap;
                }
                // These are always overwritten. Null gives 0 and values above int.MaxValue are
                // capped at it.
                columnMap.Size = ToInt(row["ColumnSize"]);
                columnMap.Precision = ToInt(row["NumericPrecision"]);
                columnMap.Scale = ToInt(row["NumericScale"]);
                // The native type is kept when the mapped type already fits it.
                if (!this.CompareTypes(colTypeName, columnMap))
                {
                    columnMap.DataType = this.GetDbType(colTypeName, columnMap);
                }
                // Always takes the newly read native name, even when DataType is kept.
                columnMap.SpecificDataType = colTypeName;
                columnMap.AllowNulls = !(row["AllowDBNull"] is bool) || (bool) row["AllowDBNull"];
                columnMap.IsPrimaryKey = primaryKeys.ContainsKey(colName.ToLower());
                // Defaults handed to the engine; a column counts as a foreign key only if the
                // engine sets isForKey.
                bool isForKey = false;
                string primKeyTable = "";
                string primKeyCol = "";
                string forKeyName = "";
                this.CheckIfForeignKey(colName, tableMap, resultForKey, ref isForKey, ref primKeyTable, ref primKeyCol, ref forKeyName);
                columnMap.IsForeignKey = isForKey;
                // Without a foreign key, PrimaryKeyTable and PrimaryKeyColumn keep their previous
                // values.
                if (isForKey)
                {
                    columnMap.PrimaryKeyTable = primKeyTable;
                    columnMap.PrimaryKeyColumn = primKeyCol;
                }
                // The schema's IsAutoIncrement is only the starting value; the engine may overrule
                // it.
                bool isAutoInc = row.Table.Columns.Contains("IsAutoIncrement") && row["IsAutoIncrement"] is bool && (bool) row["IsAutoIncrement"];
                long incSeed = 1;
                long incInc = 1;
                // incSeed and incInc may be filled in by the engine but are not stored on the
                // column map.
                this.CheckIfAutoIncreaser(colName, tableMap, resultAutoInc, ref isAutoInc, ref incSeed, ref incInc);
                columnMap.IsAutoIncrease = isAutoInc;
            }
        }

        /// <summary>
        /// Runs a catalog query with the table name as its one parameter ("?"). The rows give the
        /// foreign keys of that table in the columns FK_COLUMN, PK_TABLE, PK_COLUMN and FK_NAME.
        /// </summary>
        protected virtual DataTable ReadForeignKeys(BdpConnection con, string sql, ITableMap tableMap)
        {
            BdpCommand command = new BdpCommand(sql, con);
            command.Parameters.Add(new Elrevia.Data.Common.BdpParameter("table", tableMap.Name));
            DataTable result = new DataTable();
            IDataReader reader = command.ExecuteReader();
            try
            {
                result.Load(reader);
            }
            finally
            {
                reader.Close();
            }
            return result;
        }

        /// <summary>
        /// Looks a column up in the rows ReadForeignKeys gave.
        /// </summary>
        protected virtual void FindForeignKey(string colName, object resultForKey, ref bool isForKey, ref string primKeyTable, ref string primKeyCol, ref string forKeyName)
        {
            DataTable foreignKeys = resultForKey as DataTable;
            if (foreignKeys == null)
            {
                return;
            }
            foreach (DataRow row in foreignKeys.Rows)
            {
                // Values are trimmed before use, so catalog names padded to a fixed width still
                // match. Case is ignored, and the first matching row wins.
                if (string.Compare(Convert.ToString(row["FK_COLUMN"]).Trim(), colName, true) == 0)
                {
                    isForKey = true;
                    primKeyTable = Convert.ToString(row["PK_TABLE"]).Trim();
                    primKeyCol = Convert.ToString(row["PK_COLUMN"]).Trim();
                    forKeyName = Convert.ToString(row["FK_NAME"]).Trim();
                    return;
                }
            }
        }

        /// <summary>
        /// The table name as it is written in a statement; plain by default.
        /// </summary>
        protected virtual string QuoteName(string name)
        {
            return name;
        }

        /// <summary>
        /// Decides whether an existing column mapping already fits the native type name. By default
        /// only an exact match of the type GetDbType gives.
        /// </summary>
        protected virtual bool CompareTypes(string colTypeName, IColumnMap columnMap)
        {
            // Returning true keeps the column's current DataType; SpecificDataType is replaced
            // either way.
            return columnMap.DbType == this.GetDbType(colTypeName, columnMap);
        }

        /// <summary>
        /// Translates a SQL type name into a DbType; unknown names give String.
        /// </summary>
        protected virtual DbType GetDbType(string colTypeName, IColumnMap columnMap)
        {
            // A null name becomes empty and so maps to String. Length and sign suffixes are
            // dropped: "int(11) unsigned" becomes "INT".
            string name = colTypeName == null ? "" : colTypeName.ToUpper();
            int paren = name.IndexOf('(');
            if (paren >= 0)
            {
                name = name.Substring(0, paren);
            }
            name = name.Replace(" UNSIGNED", "").Trim();
            // Names are upper-cased, so matching ignores case. CHAR and VARCHAR give ANSI types
            // and NCHAR a Unicode one. Unlisted names, NVARCHAR among them, fall through to
            // String.
            switch (name)
            {
                case "BIT":
                case "BOOL":
                case "BOOLEAN":
                    return DbType.Boolean;
                case "TINYINT":
                    return DbType.Byte;
                case "SMALLINT":
                    return DbType.Int16;
                case "INT":
                case "INTEGER":
                case "MEDIUMINT":
                    return DbType.Int32;
                case "BIGINT":
                    return DbType.Int64;
                case "REAL":
                case "FLOAT":
                    return DbType.Single;
                case "DOUBLE":
                case "DOUBLE PRECISION":
                    return DbType.Double;
                case "DECIMAL":
                case "NUMERIC":
                    return DbType.Decimal;
                case "MONEY":
                case "SMALLMONEY":
                    return DbType.Currency;
                case "DATE":
                    return DbType.Date;
                case "TIME":
                    return DbType.Time;
                case "DATETIME":
                case "TIMESTAMP":
                case "SMALLDATETIME":
                    return DbType.DateTime;
                case "UNIQUEIDENTIFIER":
                case "GUID":
                    return DbType.Guid;
                case "BINARY":
                case "VARBINARY":
                case "BLOB":
                case "TINYBLOB":
                case "MEDIUMBLOB":
                case "LONGBLOB":
                case "IMAGE":
                    return DbType.Binary;
                case "CHAR":
                    return DbType.AnsiStringFixedLength;
                case "NCHAR":
                    return DbType.StringFixedLength;
                case "VARCHAR":
                case "TEXT":
                case "TINYTEXT":
                case "MEDIUMTEXT":
                case "LONGTEXT":
                    return DbType.AnsiString;
                default:
                    return DbType.String;
            }
        }

        /// <summary>
        /// Null and DBNull give 0; values above int.MaxValue are capped at it.
        /// </summary>
        private static int ToInt(object value)
        {
            if (value == null || value is DBNull)
            {
                return 0;
            }
            long result = Convert.ToInt64(value);
            return result > int.MaxValue ? int.MaxValue : (int) result;
        }
    }
}
