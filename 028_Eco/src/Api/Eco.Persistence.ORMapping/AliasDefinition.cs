using System;
using System.Collections;
using Eco.Persistence.Configuration;

namespace Eco.Persistence.ORMapping
{
	/// <summary>
	/// A table as a class uses it: the keys it implements there, its discriminator columns and,
	/// for versioned classes, its time columns. A class may spread over several aliases.
	/// </summary>
	public class AliasDefinition : NamedDefinition
	{
		private ClassDefinition m_Owner;
		private TableDefinition m_Table;
		private readonly KeyImplementationCollection m_Keys = new KeyImplementationCollection();
		private readonly DiscriminatorImplementationCollection m_Discriminators = new DiscriminatorImplementationCollection();
		private ColumnReference m_StartTimeColumn;
		private ColumnReference m_StopTimeColumn;
		private bool m_HasIdKey;
		private bool m_IsMainAlias;
		private bool m_ExtentRequiresDiscriminator;
		private string m_TableName;
		private bool m_ContainsStartTime;
		private bool m_ContainsStopTime;

		public AliasDefinition() { }

		public AliasDefinition(string name, TableDefinition table)
		{
			Name = name;
			m_Table = table;
		}

		public ClassDefinition Owner
		{
			get { return m_Owner; }
			set { m_Owner = value; }
		}

		public TableDefinition Table
		{
			get { return m_Table; }
			set { m_Table = value; }
		}

		/// <summary>The table's name; a table given by name only is found (or made) when the mapping is validated.</summary>
		public string TableName
		{
			get { return m_Table != null ? m_Table.Name : m_TableName; }
			set { m_TableName = value; }
		}

		/// <summary>Whether the rows carry the time stamp their version starts at (versioned classes).</summary>
		public bool ContainsStartTime
		{
			get { return m_ContainsStartTime || m_StartTimeColumn != null; }
			set { m_ContainsStartTime = value; }
		}

		/// <summary>Whether the rows carry the time stamp their version stops at (versioned classes).</summary>
		public bool ContainsStopTime
		{
			get { return m_ContainsStopTime || m_StopTimeColumn != null; }
			set { m_ContainsStopTime = value; }
		}

		/// <summary>The discriminator columns (the name the mapping files use).</summary>
		public DiscriminatorImplementationCollection TypeDiscriminators
		{
			get { return m_Discriminators; }
		}

		/// <summary>The keys implemented in this alias, by key name.</summary>
		public KeyImplementationCollection Keys
		{
			get { return m_Keys; }
		}

		public DiscriminatorImplementationCollection Discriminators
		{
			get { return m_Discriminators; }
		}

		/// <summary>The implementation of the class's id key in this alias, or null.</summary>
		public KeyImplementation IdKey
		{
			get
			{
				foreach (KeyImplementation keyImpl in m_Keys)
					if (keyImpl.Key != null && keyImpl.Key.IsId)
						return keyImpl;
				return null;
			}
		}

		public bool HasIdKey
		{
			get { return m_HasIdKey || IdKey != null; }
			set { m_HasIdKey = value; }
		}

		public void MarkHasIdKey()
		{
			m_HasIdKey = true;
		}

		/// <summary>Set when this alias is the one holding the rest of the class (the main alias).</summary>
		public bool IsMainAlias
		{
			get { return m_IsMainAlias; }
			set { m_IsMainAlias = value; }
		}

		/// <summary>True when the table holds rows of other classes too, so an extent must test the discriminator.</summary>
		public bool ExtentRequiresDiscriminator
		{
			get { return m_ExtentRequiresDiscriminator; }
			set { m_ExtentRequiresDiscriminator = value; }
		}

		/// <summary>The column of the time a version starts at, or null when the alias is not versioned.</summary>
		public ColumnReference StartTimeColumn
		{
			get { return m_StartTimeColumn; }
			set { m_StartTimeColumn = value; }
		}

		/// <summary>The column of the time a version stops at, or null when the alias is not versioned.</summary>
		public ColumnReference StopTimeColumn
		{
			get { return m_StopTimeColumn; }
			set { m_StopTimeColumn = value; }
		}

		/// <summary>The table and alias name as written in a FROM clause: "TABLE ALIAS".</summary>
		public string AliasTable(SqlDatabaseConfig config)
		{
			return config.QuoteName(m_Table.SqlName) + " " + config.QuoteName(Name);
		}

		/// <summary>A key both aliases implement, the id key first; null when they share none.</summary>
		public KeyDefinition FindCommonKey(AliasDefinition other)
		{
			KeyDefinition result = null;
			foreach (KeyImplementation keyImpl in m_Keys)
			{
				if (keyImpl.Key == null)
					continue;
				foreach (KeyImplementation otherImpl in other.Keys)
				{
					if (ReferenceEquals(otherImpl.Key, keyImpl.Key))
					{
						if (keyImpl.Key.IsId)
							return keyImpl.Key;
						if (result == null)
							result = keyImpl.Key;
					}
				}
			}
			return result;
		}
	}

	public class AliasCollection : NamedDefinitionCollection<AliasDefinition>
	{
	}
}
