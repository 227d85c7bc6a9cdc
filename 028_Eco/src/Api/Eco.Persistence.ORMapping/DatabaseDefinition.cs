using System;
using System.Collections;
using System.Text;

namespace Eco.Persistence.ORMapping
{
	/// <summary>
	/// The physical side of a mapping: the tables, columns and indices of one database, built from
	/// the aliases and features of the class definitions when the mapping is validated.
	/// </summary>
	public class DatabaseDefinition : NamedDefinition
	{
		private readonly TableCollection m_Tables = new TableCollection();
		private bool m_AllowImplicitDefinitions;

		public DatabaseDefinition() { }

		public DatabaseDefinition(string name)
		{
			Name = name;
		}

		/// <summary>A database of that name, added to the mapping's databases.</summary>
		public DatabaseDefinition(ORMappingDefinition mapping, string name)
		{
			Name = name;
			if (mapping != null)
				mapping.Databases.Add(this);
		}

		/// <summary>
		/// True when the database's tables take columns they do not define yet: GetColumn then adds
		/// a column of an unknown name instead of giving null.
		/// </summary>
		public bool AllowImplicitDefinitions
		{
			get { return m_AllowImplicitDefinitions; }
			set { m_AllowImplicitDefinitions = value; }
		}

		public TableCollection Tables
		{
			get { return m_Tables; }
		}

		/// <summary>The table of that name, added when it is not there yet.</summary>
		public TableDefinition EnsureTable(string name)
		{
			TableDefinition result = m_Tables[name];
			if (result == null)
			{
				result = new TableDefinition(this, name);
				if (!m_Tables.Contains(result))
					m_Tables.Add(result);
			}
			return result;
		}
	}

	public class DatabaseDefinitionCollection : NamedDefinitionCollection<DatabaseDefinition>
	{
	}

	public class TableDefinition : NamedDefinition
	{
		private DatabaseDefinition m_Database;
		private string m_SqlName;
		private readonly ColumnCollection m_Columns = new ColumnCollection();
		private readonly IndexCollection m_Indices = new IndexCollection();

		public TableDefinition() { }

		/// <summary>A table of that name, added to the database's tables.</summary>
		public TableDefinition(DatabaseDefinition database, string name)
		{
			m_Database = database;
			Name = name;
			if (database != null)
				database.Tables.Add(this);
		}

		public DatabaseDefinition Database
		{
			get { return m_Database; }
			set { m_Database = value; }
		}

		/// <summary>The name used in SQL; the table's name unless set.</summary>
		public string SqlName
		{
			get { return string.IsNullOrEmpty(m_SqlName) ? Name : m_SqlName; }
			set { m_SqlName = value; }
		}

		public ColumnCollection Columns
		{
			get { return m_Columns; }
		}

		public IndexCollection Indices
		{
			get { return m_Indices; }
		}

		/// <summary>The column of that name, added when it is not there yet.</summary>
		public ColumnDefinition EnsureColumn(string name)
		{
			ColumnDefinition result = m_Columns[name];
			if (result == null)
			{
				result = new ColumnDefinition(this, name);
				if (!m_Columns.Contains(result))
					m_Columns.Add(result);
			}
			return result;
		}

		/// <summary>
		/// The column of that name; when the table has none, a new one if the database allows
		/// implicit definitions, else null.
		/// </summary>
		public ColumnDefinition GetColumn(string name)
		{
			ColumnDefinition result = m_Columns[name];
			if (result == null && m_Database != null && m_Database.AllowImplicitDefinitions)
				result = EnsureColumn(name);
			return result;
		}

		/// <summary>
		/// Adds an index over the columns unless one over the same columns exists; a primary index
		/// replaces the flag of an existing one.
		/// </summary>
		public IndexDefinition EnsureIndex(ICollection columns, bool isPrimary, bool isUnique)
		{
			foreach (IndexDefinition index in m_Indices)
			{
				if (index.Columns.Count != columns.Count)
					continue;
				bool same = true;
				int i = 0;
				foreach (ColumnDefinition column in columns)
					same = same && ReferenceEquals(index.Columns[i++], column);
				if (same)
				{
					index.IsPrimary = index.IsPrimary || isPrimary;
					index.IsUnique = index.IsUnique || isUnique || isPrimary;
					return index;
				}
			}
			IndexDefinition result = new IndexDefinition(this);
			foreach (ColumnDefinition column in columns)
				result.Columns.Add(column);
			result.IsPrimary = isPrimary;
			result.IsUnique = isUnique || isPrimary;
			StringBuilder name = new StringBuilder("IX_").Append(SqlName);
			foreach (ColumnDefinition column in columns)
				name.Append('_').Append(column.SqlName);
			result.Name = name.ToString();
			m_Indices.Add(result);
			return result;
		}
	}

	public class TableCollection : NamedDefinitionCollection<TableDefinition>
	{
	}

	public class ColumnDefinition : NamedDefinition
	{
		private TableDefinition m_Table;
		private string m_SqlName;
		private string m_SqlType = "";
		private int m_Length = -1;
		private bool m_AllowNull = true;
		private string m_DefaultValue = "";

		public ColumnDefinition() { }

		/// <summary>A column of that name, added to the table's columns (when a table is given).</summary>
		public ColumnDefinition(TableDefinition table, string name)
		{
			m_Table = table;
			Name = name;
			if (table != null)
				table.Columns.Add(this);
		}

		public TableDefinition Table
		{
			get { return m_Table; }
			set { m_Table = value; }
		}

		/// <summary>The name used in SQL; the column's name unless set.</summary>
		public string SqlName
		{
			get { return string.IsNullOrEmpty(m_SqlName) ? Name : m_SqlName; }
			set { m_SqlName = value; }
		}

		/// <summary>
		/// The name of the query parameter that carries the column's value: the SQL name with every
		/// character that a parameter name cannot hold replaced by an underscore.
		/// </summary>
		public string ParamName
		{
			get
			{
				StringBuilder result = new StringBuilder(SqlName.Length);
				foreach (char c in SqlName)
					result.Append(char.IsLetterOrDigit(c) || c == '_' ? c : '_');
				if (result.Length == 0 || char.IsDigit(result[0]))
					result.Insert(0, 'P');
				return result.ToString();
			}
		}

		/// <summary>The SQL type of the column, as the attribute mapper gives it.</summary>
		public string SqlType
		{
			get { return m_SqlType; }
			set { m_SqlType = value ?? ""; }
		}

		public int Length
		{
			get { return m_Length; }
			set { m_Length = value; }
		}

		public bool AllowNull
		{
			get { return m_AllowNull; }
			set { m_AllowNull = value; }
		}

		/// <summary>The default value as SQL text, or empty for none.</summary>
		public string DefaultValue
		{
			get { return m_DefaultValue; }
			set { m_DefaultValue = value ?? ""; }
		}
	}

	public class ColumnCollection : NamedDefinitionCollection<ColumnDefinition>
	{
		/// <summary>Adds a column by name only (a member's column, put in its alias's table when the mapping is validated).</summary>
		public int Add(string columnName)
		{
			return Add(new ColumnDefinition(null, columnName));
		}

		/// <summary>Puts column number index in place of the one there.</summary>
		public void Replace(int index, ColumnDefinition column)
		{
			InnerList[index] = column;
		}
	}

	public class IndexDefinition : NamedDefinition
	{
		private TableDefinition m_Table;
		private readonly ArrayList m_Columns = new ArrayList();
		private bool m_IsPrimary;
		private bool m_IsUnique;

		public IndexDefinition() { }

		public IndexDefinition(TableDefinition table)
		{
			m_Table = table;
		}

		public TableDefinition Table
		{
			get { return m_Table; }
			set { m_Table = value; }
		}

		/// <summary>The indexed columns (ColumnDefinition), in order.</summary>
		public ArrayList Columns
		{
			get { return m_Columns; }
		}

		public bool IsPrimary
		{
			get { return m_IsPrimary; }
			set { m_IsPrimary = value; }
		}

		public bool IsUnique
		{
			get { return m_IsUnique; }
			set { m_IsUnique = value; }
		}

		/// <summary>The column names separated by semicolons.</summary>
		public string ColumnsAsString
		{
			get
			{
				StringBuilder result = new StringBuilder();
				foreach (ColumnDefinition column in m_Columns)
				{
					if (result.Length > 0)
						result.Append(';');
					result.Append(column.SqlName);
				}
				return result.ToString();
			}
		}
	}

	public class IndexCollection : Eco.Collections.CollectionBase
	{
		public IndexDefinition this[int index]
		{
			get { return (IndexDefinition)InnerList[index]; }
		}

		public int Add(IndexDefinition index)
		{
			return InnerList.Add(index);
		}

		public void Remove(IndexDefinition index)
		{
			InnerList.Remove(index);
		}
	}
}
