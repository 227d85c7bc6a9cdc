namespace BraraNia.ObjectMapper.Tools
{
    using System;
    using System.Collections;
    using System.Data;
    using BraraNia.NPersist.Framework.Mapping;

    /// <summary>
    /// Reads a database's schema through an ADO.NET provider: the engine gives the connection, the
    /// table names, the primary key columns and the foreign keys; the columns come from the schema
    /// of an empty result, their DbType from the .NET type the provider reports.
    /// </summary>
    public abstract class SourceToTablesAdo : ISourceToTables
    {
        /// <summary>
        /// Returns an unopened connection; SourceToTables opens it and closes it again.
        /// </summary>
        protected abstract IDbConnection CreateConnection(string connectionString);

        /// <summary>
        /// Each name becomes a table map, or updates an existing one, in the order given.
        /// </summary>
        protected abstract ArrayList GetTableNames(IDbConnection con);

        /// <summary>
        /// Compared with the result's column names without regard to case.
        /// </summary>
        protected abstract ArrayList GetPrimaryKeyColumns(IDbConnection con, string tableName);

        /// <summary>
        /// Rows with FK_COLUMN, PK_TABLE, PK_COLUMN and FK_NAME.
        /// </summary>
        protected abstract DataTable GetForeignKeys(IDbConnection con, string tableName);

        /// <summary>
        /// Called on the table name before it is concatenated into the SELECT text, so the name is
        /// not passed as a parameter.
        /// </summary>
        protected abstract string QuoteName(string name);

        /// <summary>
        /// Existing table and column maps are updated in place and missing ones are created, so a
        /// source map can be read again. A null tablesForColumnIDs is replaced by a new table. The
        /// connection is closed even when reading throws.
        /// </summary>
        public virtual void SourceToTables(ISourceMap sourceMap, IDomainMap domainMap, ref Hashtable tablesForColumnIDs)
        {
            if (tablesForColumnIDs == null)
            {
                tablesForColumnIDs = new Hashtable();
            }
            IDbConnection con = this.CreateConnection(sourceMap.ConnectionString);
            try
            {
                con.Open();
                foreach (string tableName in this.GetTableNames(con))
                {
                    ITableMap tableMap = sourceMap.GetTableMap(tableName);
                    if (tableMap == null)
                    {
                        tableMap = new TableMap();
                        tableMap.Name = tableName;
                        tableMap.SourceMap = sourceMap;
                    }
                    // A table name seen again overwrites its entry rather than adding a second
                    // one.
                    tablesForColumnIDs[tableName] = tableMap;
                    this.ReadColumns(con, tableMap);
                }
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// The key queries finish before the schema reader opens, so only one reader is active on
        /// the connection at a time.
        /// </summary>
        protected virtual void ReadColumns(IDbConnection con, ITableMap tableMap)
        {
            ArrayList primaryKeys = new ArrayList();
            foreach (string column in this.GetPrimaryKeyColumns(con, tableMap.Name))
            {
                primaryKeys.Add(column.ToLower());
            }
            DataTable foreignKeys = this.GetForeignKeys(con, tableMap.Name);
            DataTable schema;
            string[] typeNames;
            IDbCommand command = con.CreateCommand();
            // The false condition returns no rows. SchemaOnly fetches column metadata only, and
            // KeyInfo asks for key columns as well.
            command.CommandText = "SELECT * FROM " + this.QuoteName(tableMap.Name) + " WHERE 1 = 0";
            IDataReader reader = command.ExecuteReader(CommandBehavior.SchemaOnly | CommandBehavior.KeyInfo);
            try
            {
                schema = reader.GetSchemaTable();
                // Type names must be read while the reader is still open. They are matched to
                // schema rows by position below.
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
                IColumnMap columnMap = tableMap.GetColumnMap(colName);
                if (columnMap == null)
                {
                    columnMap = new ColumnMap();
                    columnMap.Name = colName;
                    columnMap.TableMap = tableMap;
                }
                // A missing .NET type gives String.
                columnMap.DataType = GetDbType(row["DataType"] as Type);
                columnMap.SpecificDataType = typeName;
                // Null sizes become 0 and larger values are capped. For example, a size of
                // 2147483648 is stored as 2147483647.
                columnMap.Size = ToInt(row["ColumnSize"]);
                columnMap.Precision = ToInt(row["NumericPrecision"]);
                columnMap.Scale = ToInt(row["NumericScale"]);
                // A missing or non-boolean AllowDBNull counts as nullable.
                columnMap.AllowNulls = !(row["AllowDBNull"] is bool) || (bool) row["AllowDBNull"];
                // A provider whose schema has no IsAutoIncrement column yields false here.
                columnMap.IsAutoIncrease = schema.Columns.Contains("IsAutoIncrement") && row["IsAutoIncrement"] is bool && (bool) row["IsAutoIncrement"];
                columnMap.IsPrimaryKey = primaryKeys.Contains(colName.ToLower());
                // Reset first, so a column that lost its foreign key is cleared. Its
                // PrimaryKeyTable and PrimaryKeyColumn keep their old values in that case.
                columnMap.IsForeignKey = false;
                // Only the first row matching without regard to case is used, so a column in two
                // foreign keys records just the first.
                foreach (DataRow key in foreignKeys.Rows)
                {
                    if (string.Compare(Convert.ToString(key["FK_COLUMN"]), colName, true) == 0)
                    {
                        columnMap.IsForeignKey = true;
                        columnMap.PrimaryKeyTable = Convert.ToString(key["PK_TABLE"]);
                        columnMap.PrimaryKeyColumn = Convert.ToString(key["PK_COLUMN"]);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Runs a query with one parameter, the table name, and gives its rows.
        /// </summary>
        protected DataTable Query(IDbConnection con, string sql, string parameterName, string tableName)
        {
            // parameterName must use the placeholder form that the provider expects in sql.
            IDbCommand command = con.CreateCommand();
            command.CommandText = sql;
            IDbDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = parameterName;
            parameter.Value = tableName;
            command.Parameters.Add(parameter);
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
        /// A null type gives String and Char also gives String. Any type other than the listed
        /// codes, Guid, byte[] and TimeSpan gives Object.
        /// </summary>
        public static DbType GetDbType(Type type)
        {
            if (type == null)
            {
                return DbType.String;
            }
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Boolean:
                    return DbType.Boolean;
                case TypeCode.Byte:
                    return DbType.Byte;
                case TypeCode.SByte:
                    return DbType.SByte;
                case TypeCode.Int16:
                    return DbType.Int16;
                case TypeCode.UInt16:
                    return DbType.UInt16;
                case TypeCode.Int32:
                    return DbType.Int32;
                case TypeCode.UInt32:
                    return DbType.UInt32;
                case TypeCode.Int64:
                    return DbType.Int64;
                case TypeCode.UInt64:
                    return DbType.UInt64;
                case TypeCode.Single:
                    return DbType.Single;
                case TypeCode.Double:
                    return DbType.Double;
                case TypeCode.Decimal:
                    return DbType.Decimal;
                case TypeCode.DateTime:
                    return DbType.DateTime;
                case TypeCode.String:
                case TypeCode.Char:
                    return DbType.String;
            }
            if (type == typeof(Guid))
            {
                return DbType.Guid;
            }
            if (type == typeof(byte[]))
            {
                return DbType.Binary;
            }
            if (type == typeof(TimeSpan))
            {
                return DbType.Time;
            }
            return DbType.Object;
        }

        /// <summary>
        /// Null and DBNull give 0, and values above int.MaxValue are capped at it. A value
        /// Convert.ToInt64 cannot convert throws.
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
