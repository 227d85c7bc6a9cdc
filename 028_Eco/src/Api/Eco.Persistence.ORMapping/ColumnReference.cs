using System;
using System.Collections;
using System.Collections.Specialized;
using Eco.Persistence.Configuration;

namespace Eco.Persistence.ORMapping
{
	/// <summary>A column as seen through an alias (the table an alias of a class stands on).</summary>
	public class ColumnReference
	{
		private AliasDefinition m_Alias;
		private ColumnDefinition m_Column;
		private string m_ColumnName;

		public ColumnReference() { }

		/// <summary>A reference by column name, resolved in the alias's table when the mapping is validated.</summary>
		public ColumnReference(string columnName)
		{
			m_ColumnName = columnName;
		}

		public ColumnReference(AliasDefinition alias, ColumnDefinition column)
		{
			m_Alias = alias;
			m_Column = column;
		}

		/// <summary>The column of that name in the alias's table, added to the table when new.</summary>
		public ColumnReference(AliasDefinition alias, string columnName)
		{
			m_Alias = alias;
			m_Column = alias.Table.EnsureColumn(columnName);
		}

		public AliasDefinition Alias
		{
			get { return m_Alias; }
			set { m_Alias = value; }
		}

		public ColumnDefinition Column
		{
			get
			{
				if (m_Column == null && m_Alias != null && m_Alias.Table != null && !string.IsNullOrEmpty(m_ColumnName))
					m_Column = m_Alias.Table.EnsureColumn(m_ColumnName);
				return m_Column;
			}
			set { m_Column = value; }
		}

		/// <summary>The column's name (that of the column once resolved).</summary>
		public string ColumnName
		{
			get { return m_Column != null ? m_Column.Name : m_ColumnName; }
			set { m_ColumnName = value; }
		}

		/// <summary>The column after its alias's name, as a query that names the alias in FROM takes it: ALIAS.COLUMN.</summary>
		public string AliasColumn(SqlDatabaseConfig config)
		{
			return config.QuoteName(m_Alias.Name) + "." + config.QuoteName(m_Column.SqlName);
		}

		/// <summary>The column's name in SQL, after its table's name when asked with an alias.</summary>
		public string AsString(AliasMode mode, SqlDatabaseConfig config)
		{
			string column = config != null ? config.QuoteName(m_Column.SqlName) : m_Column.SqlName;
			if (mode != AliasMode.amWithAlias || m_Column.Table == null)
				return column;
			string table = config != null ? config.QuoteName(m_Column.Table.SqlName) : m_Column.Table.SqlName;
			return table + "." + column;
		}
	}

	public class ColumnReferenceCollection : Eco.Collections.CollectionBase
	{
		public ColumnReference this[int index]
		{
			get { return (ColumnReference)InnerList[index]; }
		}

		public int Add(ColumnReference columnRef)
		{
			return InnerList.Add(columnRef);
		}

		/// <summary>Adds a reference to the column of that name (resolved when the mapping is validated).</summary>
		public int Add(string columnName)
		{
			return InnerList.Add(new ColumnReference(columnName));
		}

		public void AddRange(ColumnReferenceCollection columnRefs)
		{
			foreach (ColumnReference columnRef in columnRefs)
				InnerList.Add(columnRef);
		}

		public bool Contains(ColumnReference columnRef)
		{
			return InnerList.Contains(columnRef);
		}

		/// <summary>The column names as SQL text, see ColumnReference.AsString.</summary>
		public StringCollection CreateStringCollection(AliasMode mode, SqlDatabaseConfig config)
		{
			StringCollection result = new StringCollection();
			foreach (ColumnReference columnRef in InnerList)
				result.Add(columnRef.AsString(mode, config));
			return result;
		}
	}
}
