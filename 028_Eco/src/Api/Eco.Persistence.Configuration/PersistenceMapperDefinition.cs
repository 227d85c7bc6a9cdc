using System;
using System.Collections;

namespace Eco.Persistence.Configuration
{
	/// <summary>A named attribute mapper: the name is an attribute type's full name or a name a model asks for.</summary>
	public class PersistenceMapperDefinition
	{
		private string m_Name;
		private Type m_Mapper;

		public PersistenceMapperDefinition() { }

		public PersistenceMapperDefinition(string name, Type mapper)
		{
			m_Name = name;
			m_Mapper = mapper;
		}

		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		/// <summary>The mapper's class (ISingleColumnAttributemapping or IAttributemapping).</summary>
		public Type Mapper
		{
			get { return m_Mapper; }
			set { m_Mapper = value; }
		}

		/// <summary>The mapper's class by its assembly-qualified name (empty when unset).</summary>
		public string MapperTypeName
		{
			get { return m_Mapper == null ? "" : m_Mapper.AssemblyQualifiedName; }
			set { m_Mapper = string.IsNullOrEmpty(value) ? null : Type.GetType(value, true); }
		}
	}

	public class PersistenceMapperDefinitionCollection : CollectionBase
	{
		private PersistenceMapperDictionary m_Dictionary;

		public PersistenceMapperDefinition this[int index]
		{
			get { return (PersistenceMapperDefinition)InnerList[index]; }
		}

		public int Add(PersistenceMapperDefinition definition)
		{
			return InnerList.Add(definition);
		}

		/// <summary>The definition of that name (compared without case), or null.</summary>
		public PersistenceMapperDefinition FindByName(string name)
		{
			foreach (PersistenceMapperDefinition definition in InnerList)
				if (string.Compare(definition.Name, name, StringComparison.OrdinalIgnoreCase) == 0)
					return definition;
			return null;
		}

		/// <summary>Sets the mapper of the name, adding the name when new.</summary>
		public void Set(string name, Type mapper)
		{
			PersistenceMapperDefinition definition = FindByName(name);
			if (definition == null)
				Add(new PersistenceMapperDefinition(name, mapper));
			else
				definition.Mapper = mapper;
		}

		/// <summary>One instance of each mapper, found by name or attribute type; made again after a change.</summary>
		public PersistenceMapperDictionary GetMapperDictionary()
		{
			if (m_Dictionary == null)
				m_Dictionary = new PersistenceMapperDictionary(this);
			return m_Dictionary;
		}

		protected override void OnClearComplete()
		{
			m_Dictionary = null;
		}

		protected override void OnInsertComplete(int index, object value)
		{
			m_Dictionary = null;
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			m_Dictionary = null;
		}

		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			m_Dictionary = null;
		}
	}

	/// <summary>A named key mapper (IKeyMapper), e.g. the default id mapper.</summary>
	public class KeyMapperDefinition
	{
		private string m_Name;
		private Type m_Mapper;

		public KeyMapperDefinition() { }

		public KeyMapperDefinition(string name, Type mapper)
		{
			m_Name = name;
			m_Mapper = mapper;
		}

		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public Type Mapper
		{
			get { return m_Mapper; }
			set { m_Mapper = value; }
		}
	}

	public class KeyMapperDefinitionCollection : CollectionBase
	{
		public KeyMapperDefinition this[int index]
		{
			get { return (KeyMapperDefinition)InnerList[index]; }
		}

		public int Add(KeyMapperDefinition definition)
		{
			return InnerList.Add(definition);
		}

		public KeyMapperDefinition FindByName(string name)
		{
			foreach (KeyMapperDefinition definition in InnerList)
				if (string.Compare(definition.Name, name, StringComparison.OrdinalIgnoreCase) == 0)
					return definition;
			return null;
		}

		public void Set(string name, Type mapper)
		{
			KeyMapperDefinition definition = FindByName(name);
			if (definition == null)
				Add(new KeyMapperDefinition(name, mapper));
			else
				definition.Mapper = mapper;
		}
	}
}
