using System;
using System.Collections;

namespace Eco.Persistence.ORMapping
{
	/// <summary>
	/// A discriminator: a column kind that tells which class a row belongs to. Each class that
	/// can be told apart by it has a value of it (DiscriminatorValue).
	/// </summary>
	public class DiscriminatorDef : NamedDefinition
	{
		private string m_Signature = "";
		private ISingleColumnAttributemapping m_Mapper;
		private readonly DiscriminatorValueCollection m_Values = new DiscriminatorValueCollection();
		private readonly Hashtable m_ValuesByClassId = new Hashtable();

		/// <summary>The name of the attribute mapper of the discriminator's column.</summary>
		public string Signature
		{
			get { return m_Signature; }
			set { m_Signature = value ?? ""; }
		}

		public ISingleColumnAttributemapping Mapper
		{
			get { return m_Mapper; }
			set { m_Mapper = value; }
		}

		/// <summary>Whether the values are strings (written between quotes in SQL).</summary>
		public bool IsStringType
		{
			get
			{
				return m_Signature.IndexOf("String", StringComparison.OrdinalIgnoreCase) >= 0
					|| m_Signature.IndexOf("Char", StringComparison.OrdinalIgnoreCase) >= 0;
			}
		}

		/// <summary>The values that the classes have for this discriminator.</summary>
		public DiscriminatorValueCollection Values
		{
			get { return m_Values; }
		}

		/// <summary>The value that rows of the class (by its index in the type system) carry, or null.</summary>
		public DiscriminatorValue DiscriminatorValuesByClassId(int classId)
		{
			return (DiscriminatorValue)m_ValuesByClassId[classId];
		}

		public void SetDiscriminatorValuesByClassId(int classId, DiscriminatorValue value)
		{
			m_ValuesByClassId[classId] = value;
		}
	}

	public class DiscriminatorDefCollection : NamedDefinitionCollection<DiscriminatorDef>
	{
	}

	/// <summary>The value a class has for a discriminator (named after the discriminator).</summary>
	public class DiscriminatorValue : NamedDefinition
	{
		private DiscriminatorDef m_Discriminator;
		private ClassDefinition m_Class;
		private string m_Value = "";
		private bool m_IsFinal;

		public DiscriminatorDef Discriminator
		{
			get { return m_Discriminator; }
			set
			{
				if (m_Discriminator != null)
					m_Discriminator.Values.Remove(this);
				m_Discriminator = value;
				if (value != null)
				{
					Name = value.Name;
					if (!value.Values.Contains(this))
						value.Values.Add(this);
				}
			}
		}

		public ClassDefinition Class_
		{
			get { return m_Class; }
			set { m_Class = value; }
		}

		/// <summary>The value as SQL literal text (e.g. 3).</summary>
		public string Value
		{
			get { return m_Value; }
			set { m_Value = value ?? ""; }
		}

		/// <summary>True when subclasses share the value (rows with it may be of a subclass).</summary>
		public bool IsFinal
		{
			get { return m_IsFinal; }
			set { m_IsFinal = value; }
		}
	}

	public class DiscriminatorValueCollection : NamedDefinitionCollection<DiscriminatorValue>
	{
		public DiscriminatorValue FindByValue(string value)
		{
			foreach (DiscriminatorValue item in InnerList)
				if (string.Compare(item.Value, value, StringComparison.Ordinal) == 0)
					return item;
			return null;
		}
	}

	/// <summary>The column of an alias that holds a discriminator.</summary>
	public class DiscriminatorImplementation : NamedDefinition
	{
		private AliasDefinition m_Alias;
		private DiscriminatorDef m_Discriminator;
		private ColumnReference m_ColumnRef;

		public DiscriminatorImplementation() { }

		public DiscriminatorImplementation(AliasDefinition alias)
		{
			m_Alias = alias;
		}

		public AliasDefinition Alias
		{
			get { return m_Alias; }
			set { m_Alias = value; }
		}

		public DiscriminatorDef Discriminator
		{
			get { return m_Discriminator; }
			set
			{
				m_Discriminator = value;
				if (value != null)
					Name = value.Name;
			}
		}

		public ColumnReference ColumnRef
		{
			get { return m_ColumnRef; }
			set { m_ColumnRef = value; }
		}
	}

	public class DiscriminatorImplementationCollection : NamedDefinitionCollection<DiscriminatorImplementation>
	{
		/// <summary>
		/// Adds the discriminator held in that column of the reference's alias: the alias's own
		/// implementation on the column when it has one, else a new one on the column (its
		/// discriminator is found when the mapping is validated).
		/// </summary>
		public int Add(ColumnReference columnRef)
		{
			AliasDefinition alias = columnRef.Alias;
			if (alias != null)
				foreach (DiscriminatorImplementation disc in alias.Discriminators)
					if (disc.ColumnRef != null && disc.ColumnRef.Column != null && ReferenceEquals(disc.ColumnRef.Column, columnRef.Column))
						return Add(disc);
			DiscriminatorImplementation result = new DiscriminatorImplementation(alias);
			result.ColumnRef = columnRef;
			return Add(result);
		}
	}
}

namespace Eco.Persistence.ORMapping
{
	/// <summary>The type discriminator of a class hierarchy (the discriminator the default mapping makes).</summary>
	public class TypeDiscriminator : DiscriminatorDef
	{
	}

	/// <summary>A discriminator column given by name (resolved in the alias's table when the mapping is validated).</summary>
	public class TypeDiscriminatorImplementation : DiscriminatorImplementation
	{
		private string m_ColumnName;

		public string ColumnName
		{
			get { return ColumnRef != null ? ColumnRef.ColumnName : m_ColumnName; }
			set { m_ColumnName = value; }
		}
	}

	/// <summary>A class's value of a discriminator given by the discriminator's name.</summary>
	public class TypeCondition : DiscriminatorValue
	{
	}
}
