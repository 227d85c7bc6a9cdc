using System;
using System.Collections;
using System.Collections.Specialized;
using Eco.Persistence.Configuration;
using Eco.UmlRt;
using Eco.Persistence;

namespace Eco.Persistence.ORMapping
{
	/// <summary>
	/// An object-relational mapping: how the classes of a model are stored in the tables of one or
	/// more databases. A mapping provider builds it; Validate checks it and sets up the indices of
	/// the keys, and the persistence mappers accept only a validated mapping without errors.
	/// </summary>
	public class ORMappingDefinition
	{
		private readonly ClassDefinitionCollection m_Classes = new ClassDefinitionCollection();
		private readonly DatabaseDefinitionCollection m_Databases = new DatabaseDefinitionCollection();
		private readonly StringCollection m_Messages = new StringCollection();
		private bool m_HasErrors;
		private bool m_IsValidated;

		public ClassDefinitionCollection Classes
		{
			get { return m_Classes; }
		}

		public DatabaseDefinitionCollection Databases
		{
			get { return m_Databases; }
		}

		/// <summary>The first database, made (with an empty name) when the mapping has none.</summary>
		public DatabaseDefinition DefaultDatabase
		{
			get
			{
				if (m_Databases.Count == 0)
					m_Databases.Add(new DatabaseDefinition(""));
				return m_Databases[0];
			}
		}

		/// <summary>The errors and warnings found by Validate (and reported by the provider).</summary>
		public StringCollection Messages
		{
			get { return m_Messages; }
		}

		public bool HasErrors
		{
			get { return m_HasErrors; }
		}

		public bool IsValidated
		{
			get { return m_IsValidated; }
		}

		/// <summary>Records an error (the message is a format with its arguments).</summary>
		public void Error(string message, params object[] args)
		{
			m_Messages.Add(args == null || args.Length == 0 ? message : string.Format(message, args));
			m_HasErrors = true;
		}

		public void Warning(string message, params object[] args)
		{
			m_Messages.Add(args == null || args.Length == 0 ? message : string.Format(message, args));
		}

		/// <summary>
		/// Adds the classes and databases of another mapping. The other mapping's default (unnamed)
		/// database takes the name dbName; a class already here gets the other one's aliases,
		/// keys, discriminators and members added.
		/// </summary>
		public void Merge(ORMappingDefinition source, string dbName)
		{
			if (source == null)
				return;
			foreach (DatabaseDefinition db in source.Databases)
			{
				if (db.Name.Length == 0 && dbName != null)
					db.Name = dbName;
				DatabaseDefinition existing = m_Databases[db.Name];
				if (existing == null)
					m_Databases.Add(db);
				else if (!ReferenceEquals(existing, db))
					foreach (TableDefinition table in db.Tables)
					{
						if (existing.Tables[table.Name] == null)
						{
							table.Database = existing;
							existing.Tables.Add(table);
						}
					}
			}
			foreach (ClassDefinition cls in source.Classes)
			{
				ClassDefinition existing = m_Classes[cls.Name];
				if (existing == null)
				{
					cls.Mapping = this;
					m_Classes.Add(cls);
					continue;
				}
				existing.Aliases.AddRange(cls.Aliases);
				existing.Features.AddRange(cls.Features);
				foreach (KeyDefinition key in cls.Keys)
					if (existing.Keys[key.Name] == null)
						existing.Keys.Add(key);
				foreach (DiscriminatorDef disc in cls.Discriminators)
					if (existing.Discriminators[disc.Name] == null)
						existing.Discriminators.Add(disc);
				existing.DiscriminatorValues.AddRange(cls.DiscriminatorValues);
				if (existing.Database == null)
					existing.Database = cls.Database;
			}
			m_IsValidated = false;
		}

		/// <summary>
		/// Resolves what the mapping names (tables of aliases, keys of key implementations, aliases
		/// and columns of members, other ends of links, discriminators), then checks that every class
		/// is in the type system (when one is given), that every alias has a table and implements its
		/// keys with the right number of columns, and that every member has an alias and columns;
		/// adds a primary index on the id key columns and a unique one on the other key columns of
		/// each alias. With a configuration, columns without an SQL type get the one of their
		/// attribute mapper. Errors go to Messages.
		/// </summary>
		public void Validate(SqlDatabaseConfig config, IEcoTypeSystem typeSystem)
		{
			m_Messages.Clear();
			m_HasErrors = false;
			foreach (ClassDefinition cls in m_Classes)
			{
				cls.Mapping = this;
				if (typeSystem != null && typeSystem.AllClasses.GetItemByName(cls.Name) == null)
					Error("The mapping has class {0}, which the model does not have", cls.Name);
				foreach (AliasDefinition alias in cls.Aliases)
					ResolveAlias(cls, alias);
			}
			foreach (ClassDefinition cls in m_Classes)
			{
				foreach (StructuralFeatureDefinition feature in cls.Features)
					ResolveFeature(cls, feature);
				foreach (DiscriminatorValue value in cls.DiscriminatorValues)
				{
					if (value.Class_ == null)
						value.Class_ = cls;
					if (value.Discriminator == null)
					{
						DiscriminatorDef discriminator = cls.FindDiscriminator(value.Name);
						if (discriminator == null)
							Error("Class {0} has a value of discriminator {1}, which is not defined", cls.Name, value.Name);
						else
							value.Discriminator = discriminator;
					}
				}
			}
			if (config != null)
				FixColumnTypes(config, typeSystem);
			m_IsValidated = true;
		}

		private void ResolveAlias(ClassDefinition cls, AliasDefinition alias)
		{
			alias.Owner = cls;
			if (alias.Table == null && !string.IsNullOrEmpty(alias.TableName))
				alias.Table = (cls.Database ?? DefaultDatabase).EnsureTable(alias.TableName);
			if (alias.Table == null)
			{
				Error("Alias {0} of class {1} has no table", alias.Name, cls.Name);
				return;
			}
			if (alias.Table.Database == null)
				alias.Table.Database = cls.Database ?? DefaultDatabase;
			foreach (KeyImplementation keyImpl in alias.Keys)
			{
				keyImpl.Alias = alias;
				if (keyImpl.Key == null)
				{
					KeyDefinition key = cls.FindKey(keyImpl.Name);
					if (key == null)
					{
						Error("Key {0} of alias {1} (class {2}) is not defined", keyImpl.Name, alias.Name, cls.Name);
						continue;
					}
					keyImpl.Key = key;
				}
				foreach (ColumnReference columnRef in keyImpl.KeyColumns)
					if (columnRef.Alias == null)
						columnRef.Alias = alias;
				if (keyImpl.KeyColumns.Count != keyImpl.Key.KeyColumnCount)
				{
					Error("Key {0} of alias {1} (class {2}) has {3} columns, its signature {4}", keyImpl.Key.Name, alias.Name, cls.Name, keyImpl.KeyColumns.Count, keyImpl.Key.KeyColumnCount);
					continue;
				}
				ArrayList columns = new ArrayList();
				foreach (ColumnReference columnRef in keyImpl.KeyColumns)
				{
					columnRef.Column.AllowNull = false;
					columns.Add(columnRef.Column);
				}
				if (columns.Count > 0)
					alias.Table.EnsureIndex(columns, keyImpl.Key.IsId, true);
				if (keyImpl.Key.IsId)
					alias.MarkHasIdKey();
			}
			foreach (KeyImplementation keyImpl in alias.Keys)
				foreach (DiscriminatorImplementation keyDisc in keyImpl.DiscriminatorColumns)
					if (keyDisc.Discriminator == null && keyDisc.ColumnRef != null)
						foreach (DiscriminatorImplementation disc in alias.Discriminators)
							if (disc.ColumnRef != null && ReferenceEquals(disc.ColumnRef.Column, keyDisc.ColumnRef.Column))
								keyDisc.Discriminator = disc.Discriminator ?? cls.FindDiscriminator(disc.Name);
			foreach (DiscriminatorImplementation disc in alias.Discriminators)
			{
				disc.Alias = alias;
				TypeDiscriminatorImplementation named = disc as TypeDiscriminatorImplementation;
				if (disc.ColumnRef == null && named != null && !string.IsNullOrEmpty(named.ColumnName))
					disc.ColumnRef = new ColumnReference(alias, named.ColumnName);
				if (disc.Discriminator == null)
					disc.Discriminator = cls.FindDiscriminator(disc.Name);
				if (disc.Discriminator == null || disc.ColumnRef == null)
					Error("Discriminator {0} of alias {1} (class {2}) has no definition or column", disc.Name, alias.Name, cls.Name);
				else
					disc.ColumnRef.Column.AllowNull = false;
			}
			if (alias.ContainsStartTime && alias.StartTimeColumn == null)
			{
				alias.StartTimeColumn = new ColumnReference(alias, Eco.Internal.Units.BoldPMDefs.TIMESTAMPSTARTCOLUMNNAME);
				alias.StartTimeColumn.Column.AllowNull = false;
			}
			if (alias.ContainsStopTime && alias.StopTimeColumn == null)
			{
				alias.StopTimeColumn = new ColumnReference(alias, Eco.Internal.Units.BoldPMDefs.TIMESTAMPSTOPCOLUMNNAME);
				alias.StopTimeColumn.Column.AllowNull = false;
			}
		}

		private void ResolveFeature(ClassDefinition cls, StructuralFeatureDefinition feature)
		{
			feature.Owner = cls;
			if (feature.Alias == null && !string.IsNullOrEmpty(feature.AliasName))
				feature.Alias = cls.AllAliases[feature.AliasName] ?? FindAlias(feature.AliasName);
			if (feature.Alias == null)
			{
				Error("Member {0}.{1} has no alias", cls.Name, feature.Name);
				return;
			}
			AttributeDefinition attribute = feature as AttributeDefinition;
			for (int i = 0; i < feature.Columns.Count; i++)
			{
				ColumnDefinition named = feature.Columns[i];
				if (named.Table != null || feature.Alias.Table == null)
					continue;
				ColumnDefinition column = feature.Alias.Table.EnsureColumn(named.Name);
				column.AllowNull = feature.AllowNull;
				if (attribute != null && attribute.Length >= 0)
					column.Length = attribute.Length;
				if (named.SqlType.Length > 0)
					column.SqlType = named.SqlType;
				if (named.DefaultValue.Length > 0)
					column.DefaultValue = named.DefaultValue;
				feature.Columns.Replace(i, column);
			}
			if (feature.Columns.Count == 0)
				Error("Member {0}.{1} has no columns", cls.Name, feature.Name);
			SingleLinkDefinition link = feature as SingleLinkDefinition;
			if (link != null)
			{
				if (link.OtherEnd == null && !string.IsNullOrEmpty(link.ClassName))
					link.OtherEnd = m_Classes[link.ClassName];
				if (link.Key == null && link.OtherEnd != null)
					link.Key = string.IsNullOrEmpty(link.KeyName) ? FindIdKey(link.OtherEnd) : link.OtherEnd.FindKey(link.KeyName);
				if (link.OrderColumn == null && !string.IsNullOrEmpty(link.OrderColumnName))
					link.OrderColumn = new ColumnReference(feature.Alias, link.OrderColumnName);
				if (link.OtherEnd == null || link.Key == null)
					Error("Single link {0}.{1} has no class or key at its other end", cls.Name, feature.Name);
			}
		}

		private AliasDefinition FindAlias(string name)
		{
			foreach (ClassDefinition cls in m_Classes)
			{
				AliasDefinition result = cls.Aliases[name];
				if (result != null)
					return result;
			}
			return null;
		}

		/// <summary>The key of that name of the class (its own or a superclass's); null when none or no class.</summary>
		public static KeyDefinition FindKeyDefinition(ClassDefinition cls, string name)
		{
			return cls == null ? null : cls.FindKey(name);
		}

		/// <summary>The discriminator of that name of the class (its own or a superclass's); null when none or no class.</summary>
		public static DiscriminatorDef FindDiscriminator(ClassDefinition cls, string name)
		{
			return cls == null ? null : cls.FindDiscriminator(name);
		}

		private static KeyDefinition FindIdKey(ClassDefinition cls)
		{
			for (ClassDefinition c = cls; c != null; c = c.SuperClass)
				if (c.Id != null)
					return c.Id;
			return null;
		}

		/// <summary>
		/// Gives each column without an SQL type the type of its mapper: key columns that of the
		/// key's signature, discriminator columns that of the discriminator's, attribute columns
		/// that of the attribute's mapper (named, else of the attribute's type), link columns those
		/// of the other end's key; attributes also get their modeled default value.
		/// </summary>
		private void FixColumnTypes(SqlDatabaseConfig config, IEcoTypeSystem typeSystem)
		{
			PersistenceMapperDictionary mappers = config.PersistenceMappers.GetMapperDictionary();
			foreach (ClassDefinition cls in m_Classes)
			{
				foreach (AliasDefinition alias in cls.Aliases)
				{
					if (alias.Table == null)
						continue;
					foreach (KeyImplementation keyImpl in alias.Keys)
						if (keyImpl.Key != null)
							for (int i = 0; i < keyImpl.KeyColumns.Count && i < keyImpl.Key.Signature.Count; i++)
								SetType(keyImpl.KeyColumns[i].Column, mappers.FindSingleColumnMappingByName(keyImpl.Key.Signature[i]), -1);
					foreach (DiscriminatorImplementation disc in alias.Discriminators)
						if (disc.Discriminator != null && disc.ColumnRef != null)
							SetType(disc.ColumnRef.Column, mappers.FindSingleColumnMappingByName(disc.Discriminator.Signature), -1);
					ISingleColumnAttributemapping int32 = mappers.FindSingleColumnMappingByType(typeof(int));
					if (alias.StartTimeColumn != null)
						SetType(alias.StartTimeColumn.Column, int32, -1);
					if (alias.StopTimeColumn != null)
						SetType(alias.StopTimeColumn.Column, int32, -1);
				}
				IClass umlClass = typeSystem == null ? null : typeSystem.AllClasses.GetItemByName(cls.Name);
				foreach (StructuralFeatureDefinition feature in cls.Features)
				{
					AttributeDefinition attribute = feature as AttributeDefinition;
					SingleLinkDefinition link = feature as SingleLinkDefinition;
					if (attribute != null && attribute.Columns.Count == 1)
					{
						IAttribute umlAttribute = FindAttribute(umlClass, attribute.Name);
						ISingleColumnAttributemapping mapping = null;
						if (attribute.AttributeMapper.Length > 0)
							mapping = mappers.FindSingleColumnMappingByName(attribute.AttributeMapper);
						else if (umlAttribute != null && umlAttribute.Type_ != null && umlAttribute.Type_.ObjectType != null)
							mapping = mappers.FindSingleColumnMappingByType(umlAttribute.Type_.ObjectType);
						int length = attribute.Length >= 0 ? attribute.Length : config.DefaultStringLength;
						SetType(attribute.Columns[0], mapping, length);
						if (mapping != null && umlAttribute != null && !string.IsNullOrEmpty(umlAttribute.DefaultDbValue) && attribute.Columns[0].DefaultValue.Length == 0)
							attribute.Columns[0].DefaultValue = mapping.DefaultDbValue(umlAttribute.DefaultDbValue, config);
					}
					else if (link != null && link.Key != null)
					{
						for (int i = 0; i < link.Columns.Count && i < link.Key.Signature.Count; i++)
							SetType(link.Columns[i], mappers.FindSingleColumnMappingByName(link.Key.Signature[i]), -1);
						if (link.OrderColumn != null)
							SetType(link.OrderColumn.Column, mappers.FindSingleColumnMappingByType(typeof(int)), -1);
					}
				}
			}
		}

		private static IAttribute FindAttribute(IClass umlClass, string name)
		{
			if (umlClass == null)
				return null;
			foreach (IStructuralFeature feature in umlClass.AllStructuralFeatures)
				if (feature is IAttribute && feature.Name == name)
					return (IAttribute)feature;
			return null;
		}

		private static void SetType(ColumnDefinition column, ISingleColumnAttributemapping mapping, int length)
		{
			if (column == null || mapping == null || column.SqlType.Length > 0)
				return;
			column.SqlType = mapping.ColumnType(length >= 0 ? length : (column.Length >= 0 ? column.Length : 0));
		}
	}
}
