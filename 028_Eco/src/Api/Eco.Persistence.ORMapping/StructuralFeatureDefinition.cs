using System;
using System.Collections;
using System.Text;

namespace Eco.Persistence.ORMapping
{
	/// <summary>The mapping of a member of a class (attribute or single link) to columns of an alias.</summary>
	public abstract class StructuralFeatureDefinition : NamedDefinition
	{
		private ClassDefinition m_Owner;
		private AliasDefinition m_Alias;
		private readonly ColumnCollection m_Columns = new ColumnCollection();
		private bool m_Pseudo;
		private string m_AliasName;
		private bool m_AllowNull = true;

		public ClassDefinition Owner
		{
			get { return m_Owner; }
			set { m_Owner = value; }
		}

		public AliasDefinition Alias
		{
			get { return m_Alias; }
			set { m_Alias = value; }
		}

		/// <summary>The alias's name; an alias given by name only is found when the mapping is validated.</summary>
		public string AliasName
		{
			get { return m_Alias != null ? m_Alias.Name : m_AliasName; }
			set { m_AliasName = value; }
		}

		/// <summary>Whether the columns take NULL (given to columns named only, when validated).</summary>
		public bool AllowNull
		{
			get { return m_AllowNull; }
			set { m_AllowNull = value; }
		}

		/// <summary>The columns of the member in the alias's table, in order.</summary>
		public ColumnCollection Columns
		{
			get { return m_Columns; }
		}

		/// <summary>Adds the column of that name in the alias's table (the alias must be set).</summary>
		public ColumnDefinition AddColumn(string name)
		{
			ColumnDefinition column = m_Alias.Table.EnsureColumn(name);
			m_Columns.Add(column);
			return column;
		}

		/// <summary>A member the framework keeps for itself (e.g. the time stamp), not one of the model.</summary>
		public bool Pseudo
		{
			get { return m_Pseudo; }
			set { m_Pseudo = value; }
		}

		public string ColumnsAsString
		{
			get
			{
				StringBuilder result = new StringBuilder();
				foreach (ColumnDefinition column in m_Columns)
				{
					if (result.Length > 0)
						result.Append(", ");
					result.Append(column.Name);
				}
				return result.ToString();
			}
		}
	}

	public class StructuralFeatureCollection : NamedDefinitionCollection<StructuralFeatureDefinition>
	{
	}

	public class AttributeDefinition : StructuralFeatureDefinition
	{
		private string m_AttributeMapper = "";
		private int m_Length = -1;

		/// <summary>The modeled length (e.g. of a string), -1 when none.</summary>
		public int Length
		{
			get { return m_Length; }
			set { m_Length = value; }
		}

		/// <summary>The name of the attribute mapper; empty for the one of the attribute's type.</summary>
		public string AttributeMapper
		{
			get { return m_AttributeMapper; }
			set { m_AttributeMapper = value ?? ""; }
		}

		public string ColumnTypesAsString
		{
			get
			{
				StringBuilder result = new StringBuilder();
				foreach (ColumnDefinition column in Columns)
				{
					if (result.Length > 0)
						result.Append(", ");
					result.Append(column.SqlType);
				}
				return result.ToString();
			}
		}
	}

	/// <summary>A single link stored as the key of the other end's object (plus an order column).</summary>
	public class SingleLinkDefinition : StructuralFeatureDefinition
	{
		private ClassDefinition m_OtherEnd;
		private KeyDefinition m_Key;
		private ColumnReference m_OrderColumn;
		private bool m_IsConstrained;
		private string m_ClassName;
		private string m_KeyName;
		private string m_OrderColumnName;

		/// <summary>The other end's class by name (resolved when the mapping is validated).</summary>
		public string ClassName
		{
			get { return m_OtherEnd != null ? m_OtherEnd.Name : m_ClassName; }
			set { m_ClassName = value; }
		}

		/// <summary>The other end's class by name, when it is not (yet) in the mapping: the same as ClassName.</summary>
		public string OtherEndName
		{
			get { return ClassName; }
			set { ClassName = value; }
		}

		/// <summary>The key of the other end's class by name (resolved when the mapping is validated).</summary>
		public string KeyName
		{
			get { return m_Key != null ? m_Key.Name : m_KeyName; }
			set { m_KeyName = value; }
		}

		/// <summary>The order column by name (resolved when the mapping is validated).</summary>
		public string OrderColumnName
		{
			get { return m_OrderColumn != null ? m_OrderColumn.ColumnName : m_OrderColumnName; }
			set { m_OrderColumnName = value; }
		}

		/// <summary>The class of the linked objects.</summary>
		public ClassDefinition OtherEnd
		{
			get { return m_OtherEnd; }
			set { m_OtherEnd = value; }
		}

		/// <summary>The key of the other end's class that the columns hold.</summary>
		public KeyDefinition Key
		{
			get { return m_Key; }
			set { m_Key = value; }
		}

		/// <summary>The column that holds the position in an ordered link, or null.</summary>
		public ColumnReference OrderColumn
		{
			get { return m_OrderColumn; }
			set { m_OrderColumn = value; }
		}

		/// <summary>True when the database checks the link (a foreign key).</summary>
		public bool IsConstrained
		{
			get { return m_IsConstrained; }
			set { m_IsConstrained = value; }
		}
	}
}
