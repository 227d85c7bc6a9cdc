using System;
using System.Collections.Specialized;
using System.Text;
using Eco.Persistence.Configuration;
using Eco.Persistence.ORMapping;

namespace Eco.Persistence.ORMapping
{
	/// <summary>The SQL that makes tables, columns and indices of a database definition.</summary>
	public sealed class DbMetaSupport
	{
		private DbMetaSupport()
		{
		}

		/// <summary>A column as CREATE TABLE and ALTER TABLE ADD take it: name, type, default and NULL rule.</summary>
		public static string SqlForColumn(ColumnDefinition column, SqlDatabaseConfig config)
		{
			StringBuilder result = new StringBuilder();
			result.Append(config.QuoteName(column.SqlName)).Append(' ').Append(column.SqlType);
			if (!string.IsNullOrEmpty(column.DefaultValue))
				result.Append(" DEFAULT ").Append(column.DefaultValue);
			if (!column.AllowNull)
			{
				if (config.SQLforNotNull.Length > 0)
					result.Append(' ').Append(config.SQLforNotNull);
			}
			else if (config.SQLforNull.Length > 0)
				result.Append(' ').Append(config.SQLforNull);
			return result.ToString();
		}

		private static string ColumnList(IndexDefinition index, SqlDatabaseConfig config)
		{
			StringCollection names = new StringCollection();
			foreach (ColumnDefinition column in index.Columns)
				names.Add(config.QuoteName(column.SqlName));
			return Eco.Support.EcoSupport.SeparateStringCollection(names, ", ", "", "");
		}

		private static IndexDefinition PrimaryIndex(TableDefinition table)
		{
			for (int i = 0; i < table.Indices.Count; i++)
				if (table.Indices[i].IsPrimary)
					return table.Indices[i];
			return null;
		}

		/// <summary>CREATE TABLE with all columns, and the primary key when the database takes it there.</summary>
		public static string SqlForCreateTable(TableDefinition table, SqlDatabaseConfig config)
		{
			StringCollection parts = new StringCollection();
			foreach (ColumnDefinition column in table.Columns)
				parts.Add(SqlForColumn(column, config));
			IndexDefinition primary = PrimaryIndex(table);
			if (primary != null && config.SupportsConstraintsInCreateTable)
				parts.Add(string.Format("PRIMARY KEY ({0})", ColumnList(primary, config)));
			return string.Format("CREATE TABLE {0} ({1})", config.QuoteName(table.SqlName), Eco.Support.EcoSupport.SeparateStringCollection(parts, ", ", "", ""));
		}

		/// <summary>The name of an index, shortened to the longest index name the database takes.</summary>
		public static string IndexName(IndexDefinition index, SqlDatabaseConfig config)
		{
			string name = string.IsNullOrEmpty(index.Name) ? "IX_" + index.Table.SqlName + "_" + index.ColumnsAsString.Replace(';', '_') : index.Name;
			int max = config.MaxIndexNameLength > 0 ? config.MaxIndexNameLength : config.MaxDbIdentifierLength;
			if (max > 0 && name.Length > max)
			{
				// The end keeps a hash of the whole name so that shortened names stay apart.
				string hash = ((uint)name.GetHashCode() % 46656u).ToString("X4");
				name = name.Substring(0, Math.Max(1, max - hash.Length)) + hash;
			}
			return name;
		}

		/// <summary>The statement that makes an index after CREATE TABLE (the primary key when CREATE TABLE did not).</summary>
		public static string SqlForSecondaryIndex(IndexDefinition index, SqlDatabaseConfig config)
		{
			if (index.IsPrimary)
				return string.Format("ALTER TABLE {0} ADD PRIMARY KEY ({1})", config.QuoteName(index.Table.SqlName), ColumnList(index, config));
			return string.Format("CREATE {0}INDEX {1} ON {2} ({3})", index.IsUnique ? "UNIQUE " : "", config.QuoteName(IndexName(index, config)), config.QuoteName(index.Table.SqlName), ColumnList(index, config));
		}
	}
}
