/*
 * Converts an Eco class list and an NPersist domain map into one Eco OR-mapping definition. Every
 * source map first becomes a database definition, with table and column definitions created from
 * its table and column maps. The classes are then walked in three passes over the same list. Pass
 * 1 creates each class with its keys, type discriminators and aliases, recording every alias in a
 * table keyed by its EcoAlias. Pass 3 finds each class again by name and adds type conditions,
 * attributes, single links and alias keys and discriminators, so every lookup it makes can reach
 * definitions that pass 1 created for any class in the list.
 */
using System;
using System.Collections;
using BraraNia.ObjectMapper.Tools;
using BraraNia.ObjectMapper.Tools.Eco;
using BraraNia.ObjectMapper.Tools.Db2Eco;
using BraraNia.NPersist.Framework.Mapping;

namespace BraraNia.ObjectMapper.EcoGui
{
	public class XmlService
	{
		/// <summary>
		/// Returns the filled mapping definition; the passes must run in this order, because pass 3
		/// reads the class entries and alias table that pass 1 fills.
		/// </summary>
		public static Eco.Persistence.ORMapping.ORMappingDefinition EcoToXml(EcoClassList ecoClassList, IDomainMap domainMap)
		{
			Eco.Persistence.ORMapping.ORMappingDefinition def = new Eco.Persistence.ORMapping.ORMappingDefinition();
			foreach (ISourceMap sourceMap in domainMap.SourceMaps)
			{
				SetupDatabase(def, sourceMap);
			}
			// Links each EcoAlias object to the AliasDefinition built for it in pass 1, so pass 3
			// can reuse that definition instead of creating a second one.
			Hashtable aliasMap = new Hashtable();
			foreach (EcoClass ecoClass in ecoClassList.EcoClasses)
			{
				EcoClassToXmlPass1(ecoClass, def, aliasMap);
			}
			foreach (EcoClass ecoClass in ecoClassList.EcoClasses)
			{
				EcoClassToXmlPass2(ecoClass, def);
			}
			foreach (EcoClass ecoClass in ecoClassList.EcoClasses)
			{
				EcoClassToXmlPass3(ecoClass, def, aliasMap);
			}
			return def;
		}

		/// <summary>
		/// The database, table and column definitions are each constructed with their parent as an
		/// argument; no explicit add to a collection follows in these three methods.
		/// </summary>
		private static void SetupDatabase(Eco.Persistence.ORMapping.ORMappingDefinition orm, ISourceMap sourceMap)
		{
			Eco.Persistence.ORMapping.DatabaseDefinition db = new Eco.Persistence.ORMapping.DatabaseDefinition(orm,sourceMap.Name);
			
			foreach (ITableMap tableMap in sourceMap.TableMaps)
			{
				SetupTable(db, tableMap);
			}
		}

		private static void SetupTable(Eco.Persistence.ORMapping.DatabaseDefinition db, ITableMap tableMap)
		{
			Eco.Persistence.ORMapping.TableDefinition tbl = new Eco.Persistence.ORMapping.TableDefinition(db,tableMap.Name);
			foreach (IColumnMap columnMap in tableMap.ColumnMaps)
			{
				SetupColumn(tbl, columnMap);
			}
		}

		private static void SetupColumn(Eco.Persistence.ORMapping.TableDefinition tbl, IColumnMap columnMap)
		{
			Eco.Persistence.ORMapping.ColumnDefinition col = new Eco.Persistence.ORMapping.ColumnDefinition(tbl,columnMap.Name);
		}

		/// <summary>
		/// Creates the class definition and everything that only depends on the class itself: keys,
		/// discriminator definitions and aliases.
		/// </summary>
		private static void EcoClassToXmlPass1(EcoClass ecoClass, Eco.Persistence.ORMapping.ORMappingDefinition orm, Hashtable aliasMap)
		{
			Eco.Persistence.ORMapping.ClassDefinition cls = new Eco.Persistence.ORMapping.ClassDefinition(orm);
			cls.Name = ecoClass.Name;
			// Added before pass 3, which looks the class up again through orm.Classes by this
			// name.
			orm.Classes.Add(cls);
			foreach (EcoKey ecoKey in ecoClass.EcoKeys)
			{
				EcoKeyToXml(ecoKey, cls);
			}
			foreach (EcoTypeDiscriminator ecoTypeDiscriminator in ecoClass.EcoTypeDiscriminators)
			{
				EcoTypeDiscriminatorToXml(ecoTypeDiscriminator, cls);
			}
			foreach (EcoAlias ecoAlias in ecoClass.EcoAliases)
			{
				EcoAliasToXmlPass1(ecoAlias, cls, aliasMap);
			}
		}

		private static void EcoClassToXmlPass2(EcoClass ecoClass, Eco.Persistence.ORMapping.ORMappingDefinition orm)
		{
		}

		private static void EcoClassToXmlPass3(EcoClass ecoClass, Eco.Persistence.ORMapping.ORMappingDefinition orm, Hashtable aliasMap)
		{
			Eco.Persistence.ORMapping.ClassDefinition cls = orm.Classes[ecoClass.Name];
			foreach (EcoTypeCondition ecoTypeCondition in ecoClass.EcoTypeConditions)
			{
				EcoTypeConditionToXml(ecoTypeCondition, cls);
			}
			foreach (EcoAttribute ecoAttribute in ecoClass.EcoAttributes)
			{
				EcoAttributeToXml(ecoAttribute, cls);
			}
			foreach (EcoSingleLink ecoSingleLink in ecoClass.EcoSingleLinks)
			{
				EcoSingleLinkToXml(ecoSingleLink, cls);
			}
			foreach (EcoAlias ecoAlias in ecoClass.EcoAliases)
			{
				EcoAliasToXmlPass3(ecoAlias, cls, aliasMap);
			}
		}

		private static void EcoAliasToXmlPass1(EcoAlias ecoAlias, Eco.Persistence.ORMapping.ClassDefinition cls, Hashtable aliasMap)
		{
			Eco.Persistence.ORMapping.AliasDefinition alias = new Eco.Persistence.ORMapping.AliasDefinition();
			alias.Name = ecoAlias.Name;
			alias.IsMainAlias = ecoAlias.IsMainId;
			// Alias tables are always looked up in the mapping's default database, not in a
			// database named by the alias; a missing table is created by GetTable.
			Eco.Persistence.ORMapping.DatabaseDefinition db = cls.Mapping.DefaultDatabase;
			Eco.Persistence.ORMapping.TableDefinition tbl = GetTable(db,ecoAlias.Table);
			alias.Table = tbl;
			alias.ExtentRequiresDiscriminator = ecoAlias.ExtentRequiresDiscriminator;
			cls.Aliases.Add(alias);
			aliasMap[ecoAlias] = alias;
		}

		private static void EcoAliasToXmlPass3(EcoAlias ecoAlias, Eco.Persistence.ORMapping.ClassDefinition cls, Hashtable aliasMap)
		{
			// Pass 1 stored an entry for every alias of every class, so this finds the definition
			// as long as the class list does not change between passes.
			Eco.Persistence.ORMapping.AliasDefinition alias = aliasMap[ecoAlias] as Eco.Persistence.ORMapping.AliasDefinition;
			foreach (EcoAliasKey ecoAliasKey in ecoAlias.EcoAliasKeys)
			{
				EcoAliasKeyToXml(ecoAliasKey, cls, alias);
			}
			foreach (EcoDiscriminator ecoDiscriminator in ecoAlias.EcoDiscriminators)
			{
				EcoAliasDiscriminatorToXml(ecoDiscriminator, cls, alias);
			}
		}

		private static void EcoAliasKeyToXml(EcoAliasKey ecoAliasKey, 
			Eco.Persistence.ORMapping.ClassDefinition cls, Eco.Persistence.ORMapping.AliasDefinition alias)
		{
			// The key implementation is added to the alias even when no key definition of that
			// name is found; in that case its auto-increment flag and column lists stay unset.
			Eco.Persistence.ORMapping.KeyImplementation key = new Eco.Persistence.ORMapping.KeyImplementation(alias);
			key.Key = Eco.Persistence.ORMapping.ORMappingDefinition.FindKeyDefinition(cls, ecoAliasKey.Name);
			if (key.Key != null)
			{
				key.AutoInc = ecoAliasKey.IsAutoInc;
				foreach (EcoColumn ecoColumn in ecoAliasKey.KeyColumns)
				{
					EcoAliasKeyKeyColumnToXml(ecoColumn, cls, key, alias);
				}
				foreach (EcoColumn ecoColumn in ecoAliasKey.DiscriminatorColumns)
				{
					EcoAliasKeyDiscriminatorColumnToXml(ecoColumn, cls, key, alias);
				}
				foreach (EcoColumn ecoColumn in ecoAliasKey.ConstantColumns)
				{
					EcoAliasKeyConstantColumnToXml(ecoColumn, cls, key, alias);
				} 
			}
			alias.Keys.Add(key);
		}

		private static void EcoAliasKeyKeyColumnToXml(EcoColumn ecoColumn, 
			Eco.Persistence.ORMapping.ClassDefinition cls, Eco.Persistence.ORMapping.KeyImplementation key,
			Eco.Persistence.ORMapping.AliasDefinition alias)
		{
			// Uses the table's own GetColumn method, not the private helper of the same name in
			// this class.
			key.KeyColumns.Add(new Eco.Persistence.ORMapping.ColumnReference(alias, alias.Table.GetColumn(ecoColumn.Name)));
		}

		private static void EcoAliasKeyDiscriminatorColumnToXml(EcoColumn ecoColumn, 
			Eco.Persistence.ORMapping.ClassDefinition cls, Eco.Persistence.ORMapping.KeyImplementation key,
			Eco.Persistence.ORMapping.AliasDefinition alias)
		{
			key.DiscriminatorColumns.Add(new Eco.Persistence.ORMapping.ColumnReference(alias, alias.Table.GetColumn(ecoColumn.Name)));
		}

		private static void EcoAliasKeyConstantColumnToXml(EcoColumn ecoColumn, 
			Eco.Persistence.ORMapping.ClassDefinition cls, Eco.Persistence.ORMapping.KeyImplementation key,
			Eco.Persistence.ORMapping.AliasDefinition alias)
		{
			Eco.Persistence.ORMapping.ConstantColumnDefinition cc = new Eco.Persistence.ORMapping.ConstantColumnDefinition();
			// The column reference is set only when the alias has a table, but the constant value
			// is stored and the entry is added in every case.
			if (!(alias == null || alias.Table == null))
			{
				cc.ColumnRef = new Eco.Persistence.ORMapping.ColumnReference(alias, alias.Table.GetColumn(ecoColumn.Name));
			}
			cc.Value = ecoColumn.Value;
			key.ConstantColumns.Add(cc);
		}

		private static void EcoAliasDiscriminatorToXml(EcoDiscriminator ecoDiscriminator, 
			Eco.Persistence.ORMapping.ClassDefinition cls, Eco.Persistence.ORMapping.AliasDefinition alias)
		{
			string discriminatorName = ecoDiscriminator.Name;
			Eco.Persistence.ORMapping.DiscriminatorDef discriminatorDef =
				Eco.Persistence.ORMapping.ORMappingDefinition.FindDiscriminator(cls, discriminatorName);
			// A discriminator name that the class does not define is skipped without any message,
			// and the alias gets no entry for it.
			if (discriminatorDef != null)
			{
				Eco.Persistence.ORMapping.DiscriminatorImplementation discriminator =
					new Eco.Persistence.ORMapping.DiscriminatorImplementation(alias);
				discriminator.Discriminator = discriminatorDef;
				if (!(alias == null || alias.Table == null))
				{
					discriminator.ColumnRef = new Eco.Persistence.ORMapping.ColumnReference(alias, alias.Table.GetColumn(ecoDiscriminator.Column));
				}
				alias.Discriminators.Add(discriminator);
			}
		}

		private static void EcoKeyToXml(EcoKey ecoKey, Eco.Persistence.ORMapping.ClassDefinition cls)
		{
			Eco.Persistence.ORMapping.KeyDefinition key = new Eco.Persistence.ORMapping.KeyDefinition();
			key.Name = ecoKey.Name;
			key.Signature.Add(ecoKey.Signature);
			key.KeyMapperName = ecoKey.KeyMapper;
			key.IsId = ecoKey.IsId;
			// When several keys are marked as the id, the last one processed becomes cls.Id; all
			// of them are still added to Keys.
			if (key.IsId)
				cls.Id = key;
			cls.Keys.Add(key);
		}

		private static void EcoTypeDiscriminatorToXml(EcoTypeDiscriminator ecoTypeDiscriminator, Eco.Persistence.ORMapping.ClassDefinition cls)
		{
			Eco.Persistence.ORMapping.DiscriminatorDef discriminator = new Eco.Persistence.ORMapping.DiscriminatorDef();
			discriminator.Name = ecoTypeDiscriminator.Name;
			discriminator.Signature = ecoTypeDiscriminator.Signature;
			cls.Discriminators.Add(discriminator);
		}

		private static void EcoTypeConditionToXml(EcoTypeCondition ecoTypeCondition, Eco.Persistence.ORMapping.ClassDefinition cls)
		{
			Eco.Persistence.ORMapping.DiscriminatorValue discriminatorValue = new Eco.Persistence.ORMapping.DiscriminatorValue();
			// Runs in pass 3 so that the discriminator definitions added in pass 1 already exist;
			// the result is stored as returned, even if it is null.
			discriminatorValue.Discriminator = Eco.Persistence.ORMapping.ORMappingDefinition.FindDiscriminator(cls, ecoTypeCondition.DiscriminatorName);
			discriminatorValue.Class_ = cls;
			discriminatorValue.Value = ecoTypeCondition.Value;
			discriminatorValue.IsFinal = ecoTypeCondition.IsFinal;
			cls.DiscriminatorValues.Add(discriminatorValue);
		}

		private static void EcoAttributeToXml(EcoAttribute ecoAttribute, Eco.Persistence.ORMapping.ClassDefinition cls)
		{
			Eco.Persistence.ORMapping.AttributeDefinition att = new Eco.Persistence.ORMapping.AttributeDefinition();
			att.Name = ecoAttribute.Name;
			// An empty alias name resolves only when the class has exactly one alias; see
			// GetAlias.
			att.Alias = GetAlias(ecoAttribute.AliasName,cls);
			att.AttributeMapper = ecoAttribute.AttributeMapper;
			att.Pseudo = ecoAttribute.IsPseudo;
			foreach (EcoColumn ecoColumn in  ecoAttribute.Columns)
			{
				// Columns are attached only when an alias with a table was resolved; otherwise the
				// attribute is still added, but with no columns.
				if (att.Alias != null && att.Alias.Table != null)
				{
					Eco.Persistence.ORMapping.ColumnDefinition c = 
						att.Alias.Table.GetColumn(ecoColumn.Name);
					if (c != null)
					{
						// This changes the shared column definition, so when two features use the
						// same column, the one processed last decides AllowNull and Length.
						c.AllowNull = ecoColumn.AllowNULL;
						// A length of "40" sets Length to 40; a non-numeric or out-of-range text
						// throws inside int.Parse, is swallowed and leaves the previous Length in
						// place. Null or empty text is never parsed.
						try
						{
							if (ecoColumn.Length != null && 
								ecoColumn.Length.Length > 0)
								c.Length = int.Parse(ecoColumn.Length);
						}
						catch (Exception)
						{
						}
						att.Columns.Add(c);
					}
				}
			}
			cls.Features.Add(att);
		}

		private static void EcoSingleLinkToXml(EcoSingleLink ecoSingleLink, Eco.Persistence.ORMapping.ClassDefinition cls)
		{
			Eco.Persistence.ORMapping.SingleLinkDefinition att = new Eco.Persistence.ORMapping.SingleLinkDefinition();
			att.Name = ecoSingleLink.Name;
			att.Alias = GetAlias(ecoSingleLink.AliasName,cls);
			if (att.Alias != null && att.Alias.Table != null)
			{
				foreach (EcoColumn ecoColumn in  ecoSingleLink.Columns)
				{
					Eco.Persistence.ORMapping.ColumnDefinition c = 
						att.Alias.Table.GetColumn(ecoColumn.Name);
					if (c != null)
					{
						c.AllowNull = ecoColumn.AllowNULL;
						try
						{
							if (ecoColumn.Length != null && ecoColumn.Length.Length > 0)
								c.Length = int.Parse(ecoColumn.Length);
						}
						catch (Exception)
						{
						}
						att.Columns.Add(c);
					}
				}
			}
			// The key text must be "Class.Key": for example "Order.Id" gives className "Order" and
			// keyName "Id", while "Id" or "A.B.C" split into 1 or 3 parts and set no other end.
			if (ecoSingleLink.Key != null)
			{
				string[] p = ecoSingleLink.Key.Split(".".ToCharArray());
				if (p.Length == 2)
				{
					string className = p[0];
					string keyName = p[1];
					if (className != null && className.Length > 0 && keyName != null && keyName.Length > 0)
					{
						// Every class in the list was added in pass 1, so this lookup is null only
						// for a class name outside the list; then only the names are stored
						// instead of the resolved class and key.
						att.OtherEnd = cls.Mapping.Classes[className];
						if (att.OtherEnd == null)
						{
							att.OtherEndName = className;
							att.KeyName = keyName;
						}
						else
						{
							att.Key = Eco.Persistence.ORMapping.ORMappingDefinition.FindKeyDefinition(att.OtherEnd,keyName);
						}
					}
				}
			}
			att.IsConstrained = ecoSingleLink.IsConstrained;
			cls.Features.Add(att);
		}

		private static Eco.Persistence.ORMapping.DatabaseDefinition GetDatabase(Eco.Persistence.ORMapping.ORMappingDefinition orm, string name)
		{
			Eco.Persistence.ORMapping.DatabaseDefinition db;
			if (name == null)
			{
				name = "";
			}
			db = orm.Databases[name];
			if (db == null)
			{
				db = new Eco.Persistence.ORMapping.DatabaseDefinition(orm, name);
				db.AllowImplicitDefinitions = true;
			}
			return db;
		}

		/// <summary>
		/// Returns the table of that name from the database, creating it there when missing; a null
		/// name is treated as the empty name.
		/// </summary>
		private static Eco.Persistence.ORMapping.TableDefinition GetTable(Eco.Persistence.ORMapping.DatabaseDefinition db, string name)
		{
			Eco.Persistence.ORMapping.TableDefinition tbl;
			if (name == null)
			{
				name = "";
			}
			tbl = db.Tables[name];
			if (tbl == null)
				tbl = new Eco.Persistence.ORMapping.TableDefinition(db, name);
			return tbl;
		}

		private static Eco.Persistence.ORMapping.ColumnDefinition GetColumn(Eco.Persistence.ORMapping.TableDefinition tbl, string name)
		{
			Eco.Persistence.ORMapping.ColumnDefinition col;
			if (name == null)
			{
				name = "";
			}
			col = tbl.Columns[name];
			if (col == null)
				col = new Eco.Persistence.ORMapping.ColumnDefinition(tbl, name);
			return col;
		}

		/// <summary>
		/// For an empty or null name, the class's only alias is returned when it has exactly one;
		/// with zero or several aliases the result is null. A non-empty name is looked up in
		/// AllAliases, which may also yield null.
		/// </summary>
		private static Eco.Persistence.ORMapping.AliasDefinition GetAlias(string aliasName, Eco.Persistence.ORMapping.ClassDefinition classDef)
		{
			Eco.Persistence.ORMapping.AliasDefinition alias = null;
			if (aliasName == null || aliasName.Length == 0)
			{
				if (classDef.Aliases.Count == 1)
				{
					return classDef.Aliases.Any;
				}
			}
			else
			{
				alias = classDef.AllAliases[aliasName];
			}
			return alias;
		}

	}
}
