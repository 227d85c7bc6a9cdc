namespace BraraNia.ObjectMapper.Tools
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.OleDb;

    /// <summary>
    /// Access source through OLE DB: tables, primary and foreign keys from the provider's schema
    /// rowsets.
    /// </summary>
    public class SourceToTablesMSAccess : SourceToTablesAdo
    {
        protected override IDbConnection CreateConnection(string connectionString)
        {
            return new OleDbConnection(connectionString);
        }

        protected override ArrayList GetTableNames(IDbConnection con)
        {
            ArrayList names = new ArrayList();
            DataTable tables = ((OleDbConnection) con).GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            foreach (DataRow row in tables.Rows)
            {
                names.Add(Convert.ToString(row["TABLE_NAME"]));
            }
            return names;
        }

        protected override ArrayList GetPrimaryKeyColumns(IDbConnection con, string tableName)
        {
            ArrayList columns = new ArrayList();
            DataTable keys = ((OleDbConnection) con).GetOleDbSchemaTable(OleDbSchemaGuid.Primary_Keys, new object[] { null, null, tableName });
            foreach (DataRow row in keys.Rows)
            {
                columns.Add(Convert.ToString(row["COLUMN_NAME"]));
            }
            return columns;
        }

        protected override DataTable GetForeignKeys(IDbConnection con, string tableName)
        {
            DataTable result = new DataTable();
            result.Columns.Add("FK_COLUMN", typeof(string));
            result.Columns.Add("PK_TABLE", typeof(string));
            result.Columns.Add("PK_COLUMN", typeof(string));
            result.Columns.Add("FK_NAME", typeof(string));
            DataTable keys = ((OleDbConnection) con).GetOleDbSchemaTable(OleDbSchemaGuid.Foreign_Keys, new object[] { null, null, null, null, null, tableName });
            foreach (DataRow row in keys.Rows)
            {
                result.Rows.Add(new object[] { row["FK_COLUMN_NAME"], row["PK_TABLE_NAME"], row["PK_COLUMN_NAME"], row["FK_NAME"] });
            }
            return result;
        }

        protected override string QuoteName(string name)
        {
            return "[" + name + "]";
        }
    }
}
