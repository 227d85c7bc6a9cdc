/*
 * Adapts the generic ADO.NET database layer to this engine. Table names and index columns are read
 * from the connection's schema collections, using restriction arrays in which a null entry means
 * no filter. Reads are reported as always needing a transaction. Before a command runs, its named
 * parameters are rewritten into positional question-mark markers.
 */
using System.Data;
using System.Data.Common;
using System.Collections.Specialized;

using Elrevia.Data.DataStore;

using Eco.Persistence.Connection;
using Eco.Persistence.Configuration;

namespace Eco.Persistence.Blackfish
{
	/// <include file="XmlDocumentationFiles/Eco.Persistence.Blackfish.BlackfishIDatabaseImpl.xml" path="class/*"/>
	public sealed class BlackfishIDatabaseImpl : Ado2IDatabaseImpl
	{
		/// <include file="XmlDocumentationFiles/Eco.Persistence.Blackfish.BlackfishIDatabaseImpl.xml" path="class/constructor[@name='Construct']/*"/>
		public BlackfishIDatabaseImpl(DbConnection connection, SqlDatabaseConfig config) : base(connection, config)
		{
		}

		/// <include file="XmlDocumentationFiles/Eco.Persistence.Blackfish.BlackfishIDatabaseImpl.xml" path="class/method[@name='AllTableNames']/*"/>
		public override StringCollection AllTableNames(string pattern)
		{
			// Opens the connection if needed, since GetSchema below queries the live connection.
			EnsureConnected();
			StringCollection tableNames = new StringCollection();
			// Schema restrictions are positional: slot 2 filters on table name and slot 3 on table
			// type. Slots left null add no filter.
			string[] restrictions = new string[4];	  
			restrictions[3] = "TABLE";
			// With an empty pattern, slot 2 stays null and every table is returned. A null pattern
			// also passes this test but only stores null again, with the same result.
			if (pattern != "")
				restrictions[2] = pattern;
			DataTable data = Connection.GetSchema("TABLES", restrictions);
			foreach (DataRow row in data.Rows)
				tableNames.Add((string) row["TABLENAME"]);
			return tableNames;
		}

		/// <include file="XmlDocumentationFiles/Eco.Persistence.Blackfish.BlackfishIDatabaseImpl.xml" path="class/method[@name='AlwaysReadInTransactions']/*"/>
		public override bool AlwaysReadInTransactions 
		{
			get 
			{
				// A constant true, so every read on this engine is flagged as needing a
				// transaction.
				return true;
			}
		}

		/// <include file="XmlDocumentationFiles/Eco.Persistence.Blackfish.BlackfishIDatabaseImpl.xml" path="class/method[@name='GetIndexDefsForTable']/*"/>
		public override DataTable GetIndexDefsForTable(string tableName)
		{
			// The result table comes from the base class so its shape matches what callers expect;
			// only ColumnName and IndexName are filled.
			DataTable dbIndexDefs = CreateIndexDefsTable();
			// Only slot 2, the table name, is restricted, so indexes of every kind on that table
			// come back.
			string[] restrictions = new string[3];	  
			restrictions[2] = tableName;
			DataTable dataDbIndexDefs = Connection.GetSchema("INDEXCOLUMNS", restrictions);
			// One output row per indexed column, so an index over two columns gives two rows
			// sharing one IndexName.
			foreach (DataRow row in dataDbIndexDefs.Rows)
			{
				DataRow dbIndexDef = dbIndexDefs.NewRow();
				dbIndexDef["ColumnName"] = row["ColumnName"];
				dbIndexDef["IndexName"] = row["IndexName"];
				dbIndexDefs.Rows.Add(dbIndexDef);
			}
			return dbIndexDefs;
		}
		
		/// Blackfish uses question marks as query parameters, so unused parameters are removed
		/// and the named parameters in the command text are replaced by question marks.
		/// <include file="XmlDocumentationFiles/Eco.Persistence.Blackfish.BlackfishIDatabaseImpl.xml" path="class/method[@name='HandleCommandParameters']/*"/>
		protected override string HandleCommandParameters(string commandText, IDataParameterCollection parameters)
		{
			// Removal runs first, so the conversion sees only the parameters the text actually
			// uses.
			RemoveUnusedVariables(commandText, parameters);
			return ConvertParametersToQuestionMarks(commandText, parameters);
		}
	}
}
