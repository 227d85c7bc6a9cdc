namespace BraraNia.ObjectMapper.Tools
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.SqlClient;

    /// <summary>
    /// SQL Server source through SqlClient: tables, primary and foreign keys from the
    /// INFORMATION_SCHEMA views.
    /// </summary>
    public class SourceToTablesMSSqlServer : SourceToTablesAdo
    {
        protected override IDbConnection CreateConnection(string connectionString)
        {
            return new SqlConnection(connectionString);
        }

        protected override ArrayList GetTableNames(IDbConnection con)
        {
            ArrayList names = new ArrayList();
            IDbCommand command = con.CreateCommand();
            command.CommandText = "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE = 'BASE TABLE' ORDER BY TABLE_NAME";
            IDataReader reader = command.ExecuteReader();
            try
            {
                while (reader.Read())
                {
                    names.Add(reader.GetString(0));
                }
            }
            finally
            {
                reader.Close();
            }
            return names;
        }

        protected override ArrayList GetPrimaryKeyColumns(IDbConnection con, string tableName)
        {
            ArrayList columns = new ArrayList();
            DataTable keys = this.Query(con,
                "SELECT k.COLUMN_NAME FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS t " +
                "JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE k ON k.CONSTRAINT_SCHEMA = t.CONSTRAINT_SCHEMA AND k.CONSTRAINT_NAME = t.CONSTRAINT_NAME " +
                "WHERE t.CONSTRAINT_TYPE = 'PRIMARY KEY' AND t.TABLE_NAME = @table ORDER BY k.ORDINAL_POSITION", "@table", tableName);
            foreach (DataRow row in keys.Rows)
            {
                columns.Add(Convert.ToString(row[0]));
            }
            return columns;
        }

        protected override DataTable GetForeignKeys(IDbConnection con, string tableName)
        {
            return this.Query(con,
                "SELECT fk.COLUMN_NAME AS FK_COLUMN, pk.TABLE_NAME AS PK_TABLE, pk.COLUMN_NAME AS PK_COLUMN, rc.CONSTRAINT_NAME AS FK_NAME " +
                "FROM INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS rc " +
                "JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE fk ON fk.CONSTRAINT_SCHEMA = rc.CONSTRAINT_SCHEMA AND fk.CONSTRAINT_NAME = rc.CONSTRAINT_NAME " +
                "JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE pk ON pk.CONSTRAINT_SCHEMA = rc.UNIQUE_CONSTRAINT_SCHEMA AND pk.CONSTRAINT_NAME = rc.UNIQUE_CONSTRAINT_NAME AND pk.ORDINAL_POSITION = fk.ORDINAL_POSITION " +
                "WHERE fk.TABLE_NAME = @table", "@table", tableName);
        }

        protected override string QuoteName(string name)
        {
            return "[" + name + "]";
        }
    }
}
