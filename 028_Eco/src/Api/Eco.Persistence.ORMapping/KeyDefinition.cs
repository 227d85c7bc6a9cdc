using System;
using System.Collections;
using System.Collections.Specialized;

namespace Eco.Persistence.ORMapping
{
	/// <summary>How far the columns of a key are filled by members of the class.</summary>
	public enum KeyCoverage
	{
		kcNone,
		kcComplete,
		kcCompleteByDb,
		kcFull
	}

	/// <summary>
	/// A key of a class: the attribute types of its values (its signature), the key mapper that
	/// turns object ids into key values, and the aliases that implement it.
	/// </summary>
	public class KeyDefinition : NamedDefinition
	{
		private readonly StringCollection m_Signature = new StringCollection();
		private readonly ArrayList m_Attributemappings = new ArrayList();
		private readonly KeyImplementationCollection m_KeyImplementations = new KeyImplementationCollection();
		private string m_KeyMapperName = "";
		private IKeyMapper m_KeyMapper;
		private bool m_IsId;
		private bool m_IsAutoInc;

		/// <summary>The names of the attribute mappers of the key's columns, in order.</summary>
		public StringCollection Signature
		{
			get { return m_Signature; }
		}

		/// <summary>The attribute mappers of the key's columns (ISingleColumnAttributemapping), set when the mappers are built.</summary>
		public ArrayList Attributemappings
		{
			get { return m_Attributemappings; }
		}

		public int KeyColumnCount
		{
			get { return m_Signature.Count; }
		}

		public string KeyMapperName
		{
			get { return m_KeyMapperName; }
			set { m_KeyMapperName = value ?? ""; }
		}

		public IKeyMapper KeyMapper
		{
			get { return m_KeyMapper; }
		}

		public void SetKeyMapper(IKeyMapper keyMapper)
		{
			m_KeyMapper = keyMapper;
		}

		/// <summary>True for the key that holds the object ids of the class.</summary>
		public bool IsId
		{
			get { return m_IsId; }
			set { m_IsId = value; }
		}

		/// <summary>True when the database assigns the key's value (an auto-increment column).</summary>
		public bool IsAutoInc
		{
			get { return m_IsAutoInc; }
		}

		public void MarkAutoInc()
		{
			m_IsAutoInc = true;
		}

		/// <summary>The key implementations of all aliases that carry this key.</summary>
		public KeyImplementationCollection KeyImplementations
		{
			get { return m_KeyImplementations; }
		}
	}

	public class KeyDefinitionCollection : NamedDefinitionCollection<KeyDefinition>
	{
	}

	/// <summary>
	/// A key as one alias stores it: the key's columns in the alias's table, plus the columns that
	/// hold fixed values or discriminators and belong to the key there.
	/// </summary>
	public class KeyImplementation : NamedDefinition
	{
		private AliasDefinition m_Alias;
		private KeyDefinition m_Key;
		private readonly ColumnReferenceCollection m_KeyColumns = new ColumnReferenceCollection();
		private readonly ConstantColumnCollection m_ConstantColumns = new ConstantColumnCollection();
		private readonly DiscriminatorImplementationCollection m_DiscriminatorColumns = new DiscriminatorImplementationCollection();
		private bool m_AutoInc;
		private KeyCoverage m_ColumnsCoveredByMember = KeyCoverage.kcNone;

		public KeyImplementation() { }

		public KeyImplementation(AliasDefinition alias)
		{
			m_Alias = alias;
		}

		public AliasDefinition Alias
		{
			get { return m_Alias; }
			set { m_Alias = value; }
		}

		/// <summary>The key this implements; setting it names the implementation after the key.</summary>
		public KeyDefinition Key
		{
			get { return m_Key; }
			set
			{
				if (m_Key != null)
					m_Key.KeyImplementations.Remove(this);
				m_Key = value;
				if (value != null)
				{
					Name = value.Name;
					if (!value.KeyImplementations.Contains(this))
						value.KeyImplementations.Add(this);
				}
			}
		}

		public ColumnReferenceCollection KeyColumns
		{
			get { return m_KeyColumns; }
		}

		public ConstantColumnCollection ConstantColumns
		{
			get { return m_ConstantColumns; }
		}

		public DiscriminatorImplementationCollection DiscriminatorColumns
		{
			get { return m_DiscriminatorColumns; }
		}

		public bool AutoInc
		{
			get { return m_AutoInc; }
			set { m_AutoInc = value; }
		}

		public KeyCoverage ColumnsCoveredByMember
		{
			get { return m_ColumnsCoveredByMember; }
			set { m_ColumnsCoveredByMember = value; }
		}
	}

	public class KeyImplementationCollection : NamedDefinitionCollection<KeyImplementation>
	{
	}

	/// <summary>A column of a key implementation that always holds the same value.</summary>
	public class ConstantColumnDefinition
	{
		private ColumnReference m_ColumnRef;
		private string m_Signature = "";
		private string m_Value = "";
		private ISingleColumnAttributemapping m_Mapper;

		public ColumnReference ColumnRef
		{
			get { return m_ColumnRef; }
			set { m_ColumnRef = value; }
		}

		/// <summary>The name of the attribute mapper of the value.</summary>
		public string Signature
		{
			get { return m_Signature; }
			set { m_Signature = value ?? ""; }
		}

		/// <summary>The value in its string form.</summary>
		public string Value
		{
			get { return m_Value; }
			set { m_Value = value ?? ""; }
		}

		public ISingleColumnAttributemapping Mapper
		{
			get { return m_Mapper; }
			set { m_Mapper = value; }
		}
	}

	public class ConstantColumnCollection : Eco.Collections.CollectionBase
	{
		public ConstantColumnDefinition this[int index]
		{
			get { return (ConstantColumnDefinition)InnerList[index]; }
		}

		public int Add(ConstantColumnDefinition column)
		{
			return InnerList.Add(column);
		}
	}
}
