using System;
using System.Collections;

namespace Eco.Persistence.ORMapping
{
	/// <summary>The mapping of one class: its keys, aliases, discriminators and members.</summary>
	public class ClassDefinition : NamedDefinition
	{
		private ORMappingDefinition m_Mapping;
		private ClassDefinition m_SuperClass;
		private DatabaseDefinition m_Database;
		private int m_ClassId = -1;
		private KeyDefinition m_Id;
		private readonly KeyDefinitionCollection m_Keys = new KeyDefinitionCollection();
		private readonly AliasCollection m_Aliases = new AliasCollection();
		private readonly StructuralFeatureCollection m_Features = new StructuralFeatureCollection();
		private readonly DiscriminatorDefCollection m_Discriminators = new DiscriminatorDefCollection();
		private readonly DiscriminatorValueCollection m_DiscriminatorValues = new DiscriminatorValueCollection();

		public ClassDefinition() { }

		public ClassDefinition(ORMappingDefinition mapping)
		{
			m_Mapping = mapping;
		}

		public ORMappingDefinition Mapping
		{
			get { return m_Mapping; }
			set { m_Mapping = value; }
		}

		public ClassDefinition SuperClass
		{
			get { return m_SuperClass; }
			set { m_SuperClass = value; }
		}

		/// <summary>The database the class is stored in, or null for the one of its aliases.</summary>
		public DatabaseDefinition Database
		{
			get { return m_Database; }
			set { m_Database = value; }
		}

		/// <summary>The class's index in the type system, set when the persistence mappers are built.</summary>
		public int ClassId
		{
			get { return m_ClassId; }
			set { m_ClassId = value; }
		}

		/// <summary>The key that holds the object ids, when the class introduces one.</summary>
		public KeyDefinition Id
		{
			get
			{
				if (m_Id != null)
					return m_Id;
				foreach (KeyDefinition key in m_Keys)
					if (key.IsId)
						return key;
				return null;
			}
			set { m_Id = value; }
		}

		public KeyDefinitionCollection Keys
		{
			get { return m_Keys; }
		}

		public AliasCollection Aliases
		{
			get { return m_Aliases; }
		}

		/// <summary>The class's own aliases followed by those of its superclasses.</summary>
		public AliasCollection AllAliases
		{
			get
			{
				AliasCollection result = new AliasCollection();
				for (ClassDefinition c = this; c != null; c = c.SuperClass)
					result.AddRange(c.Aliases);
				return result;
			}
		}

		/// <summary>The alias marked as main, else the first one with the id key, else the first, else the superclass's.</summary>
		public AliasDefinition MainAlias
		{
			get
			{
				AliasDefinition result = null;
				foreach (AliasDefinition alias in m_Aliases)
				{
					if (alias.IsMainAlias)
						return alias;
					if (result == null || (!result.HasIdKey && alias.HasIdKey))
						result = alias;
				}
				if (result == null && m_SuperClass != null)
					result = m_SuperClass.MainAlias;
				return result;
			}
		}

		public StructuralFeatureCollection Features
		{
			get { return m_Features; }
		}

		/// <summary>The class's own members followed by those of its superclasses.</summary>
		public StructuralFeatureCollection AllFeatures
		{
			get
			{
				StructuralFeatureCollection result = new StructuralFeatureCollection();
				for (ClassDefinition c = this; c != null; c = c.SuperClass)
					result.AddRange(c.Features);
				return result;
			}
		}

		public DiscriminatorDefCollection Discriminators
		{
			get { return m_Discriminators; }
		}

		/// <summary>The discriminators (the name the mapping files use).</summary>
		public DiscriminatorDefCollection TypeDiscriminators
		{
			get { return m_Discriminators; }
		}

		/// <summary>The discriminator values (the name the mapping files use).</summary>
		public DiscriminatorValueCollection TypeConditions
		{
			get { return m_DiscriminatorValues; }
		}

		/// <summary>The discriminator of that name, the class's own or a superclass's; null when none.</summary>
		public DiscriminatorDef FindDiscriminator(string name)
		{
			for (ClassDefinition c = this; c != null; c = c.SuperClass)
			{
				DiscriminatorDef result = c.Discriminators[name];
				if (result != null)
					return result;
			}
			return null;
		}

		/// <summary>The key of that name, the class's own or a superclass's; null when none.</summary>
		public KeyDefinition FindKey(string name)
		{
			for (ClassDefinition c = this; c != null; c = c.SuperClass)
			{
				KeyDefinition result = c.Keys[name];
				if (result != null)
					return result;
			}
			return null;
		}

		/// <summary>The values the class has for discriminators (its own or inherited ones).</summary>
		public DiscriminatorValueCollection DiscriminatorValues
		{
			get { return m_DiscriminatorValues; }
		}

		/// <summary>
		/// The value rows of this class carry for the discriminator: the class's own, else the final
		/// value of the nearest superclass; null when there is none.
		/// </summary>
		public DiscriminatorValue GetValueForDiscriminator(DiscriminatorDef discriminator)
		{
			foreach (DiscriminatorValue value in m_DiscriminatorValues)
				if (ReferenceEquals(value.Discriminator, discriminator))
					return value;
			for (ClassDefinition c = m_SuperClass; c != null; c = c.SuperClass)
				foreach (DiscriminatorValue value in c.DiscriminatorValues)
					if (ReferenceEquals(value.Discriminator, discriminator) && value.IsFinal)
						return value;
			return null;
		}
	}

	public class ClassDefinitionCollection : NamedDefinitionCollection<ClassDefinition>
	{
	}
}
