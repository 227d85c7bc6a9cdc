/*
 * Converts an NPersist domain map into an ECO class list of classes, keys, aliases, attributes and
 * single links. ConvertDomainModel makes two passes over the class maps. The first builds each
 * EcoClass with its key and main alias and records it in a hashtable keyed by class map. The
 * second turns each class's declared properties into attributes or links. The order matters
 * because reference properties find the referenced class's alias key by looking the class up by
 * name in the list. Aliases and alias keys are matched by lowercased column names and, where a
 * type column exists, by the type value.
 */
using System;
using System.Collections;
using System.Data;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using BraraNia.NPersist.Framework;
using BraraNia.NPersist.Framework.Mapping;
using BraraNia.ObjectMapper.Tools.Eco;

namespace BraraNia.ObjectMapper.Tools
{

	/// <summary>
	/// The only state is the four default names, so one instance can convert several domain maps in
	/// turn; each call works on the lists and hashtables passed to it.
	/// </summary>
	public class NPersistToEco
	{
		/// <summary>
		/// Key mapper names chosen in NPersistIdPropertiesToEco and NPersistManyManyPropertyToEco.
		/// DefAttrMapper is the starting value; an auto-increment or Guid id column switches the
		/// key to DefAutoIncMapper or DefGuidMapper.
		/// </summary>
		public string DefAttrMapper;
		public string DefAutoIncMapper;
		public string DefGuidMapper;
		/// <summary>
		/// Used as the name of both the EcoKey and the EcoAliasKey that each class or relation
		/// class gets, so the two stay paired under one name.
		/// </summary>
		public string DefaultKeyName;
		/// <summary>
		/// The fields are public, so a caller can replace any default after construction and before
		/// converting.
		/// </summary>
		public NPersistToEco()
		{
			//  Instantiate the commonly used. If you don't need these, then Call this or to set new.
			this.DefAttrMapper = "Attribute";
			this.DefAutoIncMapper = "AutoInc";
			this.DefGuidMapper = "Guid";
			DefaultKeyName = "EcoKey";
		}

		/// <summary>
		/// Returns a new list holding one EcoClass per class map, plus one extra class for each
		/// many-to-many property that has a relation table. takenAssociationNames is handed on to
		/// the association naming.
		/// </summary>
		public EcoClassList ConvertDomainModel(IDomainMap domainMap, ref Hashtable takenAssociationNames)
		{
			EcoClassList ecoClassList = new EcoClassList();
			IClassMap classMap;
			Hashtable hashClasses = new Hashtable();
			ArrayList rclassMaps = new ArrayList();

			//  First, create eco classes
			foreach (IClassMap classMap1 in domainMap.ClassMaps)
			{
				NPersistClassToEco(classMap1, ecoClassList, ref hashClasses);
			}

			//  After all classes are created, create the associations
			foreach (IClassMap classMap2 in domainMap.ClassMaps)
			{
				// The cast lookup finds a class for every class map, because the first loop
				// registered each one in hashClasses before this loop starts.
				NPersistClassPropertiesToEco(classMap2, ((EcoClass)hashClasses[classMap2]), ecoClassList, takenAssociationNames);
			}

			return ecoClassList;
		}


		/// <summary>
		/// Adds the class to the list first and only then builds its key and alias, so the class is
		/// in place even when no table is mapped.
		/// </summary>
		public void NPersistClassToEco(IClassMap classMap, EcoClassList ecoClassList, ref Hashtable hashClasses)
		{
			//  Assume all parameters are not null
			//  Call this function for every class to create the meta structure of
			//  the business classes
			EcoClass ecoClass = new EcoClass();
			string sA;

			sA = "Eco.AdditionalAliases";

			ecoClass.Name = classMap.Name;
			ecoClassList.EcoClasses.Add(ecoClass);

			// Sort works in place, so it runs on a shallow copy and not on the list the class map
			// returned. The sorted order fixes the order of key columns and of the key signature.
			ArrayList idColumns = (ArrayList)classMap.GetIdentityPropertyMaps().Clone();
			ByColumnPropertyComparer comparer = new ByColumnPropertyComparer();
			idColumns.Sort(comparer);
			ArrayList idcolumns2 = new ArrayList();

			foreach (IPropertyMap pm2 in idColumns)
			{
				idcolumns2.Add(pm2);
			}

			// The second pass of ConvertDomainModel reads this entry to find the EcoClass for the
			// class map.
			hashClasses[classMap] = ecoClass;

			NPersistIdPropertiesToEco(classMap, idcolumns2, ecoClass);
			// When the metadata converts to null, no extra aliases are added. Otherwise the text
			// is parsed as XML by AddAdditionalAliases.
			string additionalAliases = Conversions.ToString(classMap.GetMetaData(sA));
			if (additionalAliases != null)
				AddAdditionalAliases(ecoClass, ecoClassList, additionalAliases);
		}
		public void NPersistClassPropertiesToEco(IClassMap classMap, EcoClass ecoClass, EcoClassList ecoClassList, Hashtable takenNames)
		{
			//  Assume all parameters are not null
			//  Call this function for every class to create the meta structure of
			//  the business classes
			ArrayList mappedProperties = new ArrayList();

			// Only properties declared on this class map are converted, so properties from a base
			// class map are not repeated on the subclass.
			foreach (IPropertyMap propItem in classMap.GetNonInheritedPropertyMaps())
			{
				if (!mappedProperties.Contains(propItem))
					NPersistPropertyToEco(propItem, ecoClass, ecoClassList, takenNames);
			}
			return;
		}

		/// <summary>
		/// Builds the main alias for the class table and its key columns. Only a root class, one
		/// with no inherited class map, gets an EcoKey. For a subclass, ecoKey stays null, so the
		/// mapper and signature steps below are skipped and only the alias key columns are filled.
		/// The key mapper ends up set by the last id column processed. For example, an
		/// auto-increment column followed by a Guid column leaves "Guid".
		/// </summary>
		public void NPersistIdPropertiesToEco(IClassMap classmap, ArrayList propertyMaps, EcoClass ecoClass)
		{
			//  Have to get the key columns of the class
			//  Make the id property to object, then get the id column properties.
			IColumnMap columnMap;
			EcoAlias ecoAlias = new EcoAlias();
			EcoAliasKey keyCol = new EcoAliasKey();
			EcoColumn col;
			EcoDiscriminator disc;
			EcoKey ecoKey = null;
			EcoTypeCondition condition;
			EcoTypeDiscriminator typeDisc;
			IPropertyMap propertyMap = null;
			ITableMap mainClassTable = classmap.GetTableMap();

			TablesToClasses t2c = new TablesToClasses();
			// For example, class "Customer" gets the alias "Customer_1". Many-to-many relation
			// classes use the same suffix.
			ecoAlias.Name = ecoClass.Name + "_1";
			if (classmap.GetInheritedClassMap() == null)
			{
				ecoKey = new EcoKey();
				ecoKey.Name = this.DefaultKeyName;
				ecoKey.IsId = true;
				ecoKey.KeyMapper = this.DefAttrMapper;
				ecoClass.EcoKeys.Add(ecoKey);
			}
			// With no table map, no alias is added, and a root class keeps a key with an empty
			// signature.
			if (mainClassTable != null)
			{
				ecoAlias.Table = mainClassTable.Name;
				ecoAlias.ExtentRequiresDiscriminator = false;
				ecoAlias.IsMainId = true;
				keyCol.Name = DefaultKeyName;

				foreach (IPropertyMap tempLoopVar_propertyMap in propertyMaps)
				{
					propertyMap = tempLoopVar_propertyMap;
					//  Only non referenes can contain the autoinc.
					//  The guid mapper can't be used on the pk.
					if (propertyMap.ReferenceType != 0 && ecoKey != null)
						ecoKey.KeyMapper = this.DefAttrMapper;


					foreach (IColumnMap tempLoopVar_columnMap in propertyMap.GetAllColumnMaps())
					{
						columnMap = tempLoopVar_columnMap;
						if (columnMap.IsAutoIncrease)
						{
							keyCol.IsAutoInc = true;
							if (ecoKey != null)
								ecoKey.KeyMapper = this.DefAutoIncMapper;
						}
						else
						{
							if (columnMap.DataType == DbType.Guid && ecoKey != null)
								ecoKey.KeyMapper = this.DefGuidMapper;
						}
						col = new EcoColumn();
						col.Name = columnMap.Name;
						col.AllowNULL = columnMap.AllowNulls;
						// Length holds the column precision as text, here and wherever a column is
						// copied below.
						col.Length = columnMap.Precision.ToString();
						keyCol.KeyColumns.Add(col);
						if (ecoKey != null)
						{
							// The separator goes in only once the signature has content. Id types
							// Int32 then String give "Int32, String".
							if (Strings.Len(ecoKey.Signature) > 0)
								ecoKey.Signature = ecoKey.Signature + ", ";
							// Plain properties add their declared data type. Reference properties
							// add a type derived from the column through TablesToClasses.
							if (propertyMap.ReferenceType == 0)
								ecoKey.Signature = ecoKey.Signature + propertyMap.DataType;
							else
								ecoKey.Signature = ecoKey.Signature + t2c.GetPropertyTypeFromColumn(columnMap);
						}
					}
				}
				ecoAlias.EcoAliasKeys.Add(keyCol);

				// Check if multi level inheritance
				columnMap = classmap.GetTypeColumnMap();
				if (columnMap != null)
				{
					disc = new EcoDiscriminator();
					disc.Name = "EcoType";
					disc.Column = columnMap.Name;
					ecoAlias.EcoDiscriminators.Add(disc);

					//  Add the type condition here
					condition = new EcoTypeCondition();
					condition.DiscriminatorName = "EcoType";
					condition.Value = classmap.TypeValue;
					condition.IsFinal = false;
					//  The base of the multilevel inheritance shall always contain these as well
					ecoClass.EcoTypeConditions.Add(condition);

					//  Add the type discriminator if none exists
					if (classmap.GetInheritedClassMap() == null)
					{
						// Only the root of the hierarchy declares the type discriminator. Its
						// signature comes from the type column.
						typeDisc = new EcoTypeDiscriminator();
						typeDisc.Name = "EcoType";
						typeDisc.Signature = t2c.GetPropertyTypeFromColumn(columnMap);
						ecoClass.EcoTypeDiscriminators.Add(typeDisc);
					}

					// When the type column is part of the primary key, it also becomes a key
					// column and is added to the signature. It is typed from the type column
					// itself.
					if (columnMap.IsPrimaryKey)
					{
						col = new EcoColumn();
						col.Name = columnMap.Name;
						col.AllowNULL = columnMap.AllowNulls;
						col.Length = columnMap.Precision.ToString();
						keyCol.KeyColumns.Add(col);
						if (ecoKey != null)
						{
							if (Strings.Len(ecoKey.Signature) > 0)
								ecoKey.Signature = ecoKey.Signature + ", ";
							{
								ecoKey.Signature = ecoKey.Signature + t2c.GetPropertyTypeFromColumn(columnMap);
							}
						}
					}

				}
				ecoClass.EcoAliases.Add(ecoAlias);
			}
			return;
		}

		/// <summary>
		/// Routes each property. References go to the reference handler. Properties stored in a
		/// table other than the class table go to the non-primary handler. Collections are skipped.
		/// Everything else becomes an EcoAttribute on the class.
		/// </summary>
		public void NPersistPropertyToEco(IPropertyMap propertyMap, EcoClass ecoClass, EcoClassList ecoclasslist, Hashtable takenNames)
		{
			//  Assume the parameters are not equal to null
			//  Call this function for every property in the class

			//Check if property references another object
			if (propertyMap.ReferenceType != 0)
				NPersistReferencePropertyToEco(propertyMap, ecoClass, ecoclasslist, takenNames);
			else
			{
				//  Check if property is mapped to another table
				//  This method may only deal with primary properties
				if (propertyMap.GetTableMap() != propertyMap.ClassMap.GetTableMap())
					NPersistNonPrimaryPropertyToEco(propertyMap, ecoClass);
				else
				{
					if (propertyMap.IsCollection)
						return;
					else
					{
						//  Create an attribute
						EcoAttribute att = new EcoAttribute();
						// The attribute takes the primary column first and then every additional
						// column. AllowNULL starts from the primary column and becomes false if
						// any additional column disallows nulls. Length comes from the primary
						// column only.
						IColumnMap columnMap = propertyMap.GetColumnMap();
						att.Name = propertyMap.Name;

						//  Get alias
						EcoAlias ecoAlias = GetAliasForProperty(propertyMap, ecoClass);
						if (ecoAlias != null)
							att.AliasName = ecoAlias.Name;

						if (columnMap != null)
						{
							att.AllowNULL = columnMap.AllowNulls;
							//  The main id column
							EcoColumn ecoColumn = new EcoColumn();
							ecoColumn.Name = columnMap.Name;
							ecoColumn.AllowNULL = columnMap.AllowNulls;
							ecoColumn.Length = columnMap.Precision.ToString();
							att.Columns.Add(ecoColumn);
							att.Length = columnMap.Precision.ToString();
							foreach (IColumnMap tempLoopVar_columnMap in propertyMap.GetAdditionalColumnMaps())
							{
								columnMap = tempLoopVar_columnMap;
								if (!(columnMap.AllowNulls))
									att.AllowNULL = false;
								ecoColumn = new EcoColumn();
								ecoColumn.Name = columnMap.Name;
								ecoColumn.AllowNULL = columnMap.AllowNulls;
								ecoColumn.Length = columnMap.Precision.ToString();
								att.Columns.Add(ecoColumn);
							}
						}

						// Add attribute mappers
						att.AttributeMapper = GetAttributeMapper(propertyMap);
						//And finally add the attribute
						ecoClass.EcoAttributes.Add(att);
					}

				}
			}
			return;
		}

		/// <summary>
		/// Chooses an ECO attribute mapper from the database source type and the column's vendor
		/// type. The vendor type is uppercased before the exact comparison, so "ntext" on SQL
		/// Server gives "StringAsNText". With no column map, an unmatched type, or MSAccess, Oracle
		/// or any unlisted source, the result is the empty string.
		/// </summary>
		protected string GetAttributeMapper(IPropertyMap propertyMap)
		{
			IColumnMap columnMap;
			string att;
			att = "";
			columnMap = propertyMap.GetColumnMap();
			if (columnMap != null)
			{
				switch (columnMap.TableMap.SourceMap.SourceType)
				{
					case SourceTypeEnum.Firebird:
						string SpecDataType = Strings.UCase(columnMap.SpecificDataType);
						if (string.Compare(SpecDataType, "CLOB", false) == 0)
							att = "StringAsClob";
						break;

					case SourceTypeEnum.InterBase:
						string SpecDataType2 = Strings.UCase(columnMap.SpecificDataType);
						if (string.Compare(SpecDataType2, "BLOB SUB_TYPE 1", false) == 0)
							att = "StringAsBlob";
						break;

					case SourceTypeEnum.MSAccess:
						break;

					case SourceTypeEnum.MSSqlServer:
						string SpecDataType3 = Strings.UCase(columnMap.SpecificDataType);
						if (string.Compare(SpecDataType3, "NTEXT", false) == 0)
							att = "StringAsNText";
						else if (string.Compare(SpecDataType3, "TEXT", false) == 0)
							att = "StringAsText";
						else if (string.Compare(SpecDataType3, "TIMESTAMP", false) == 0)
							att = "Int64AsTimeStamp";
						break;

					case SourceTypeEnum.MySql:
						string SpecDataType4 = Strings.UCase(columnMap.SpecificDataType);
						if (string.Compare(SpecDataType4, "CLOB", false) == 0)
							att = "StringAsClob";
						break;

					case SourceTypeEnum.Oracle:
						break;
				}
			}
			return att;
		}

		/// <summary>
		/// Properties mapped to another table add nothing to the ECO model, because this method
		/// returns at once.
		/// </summary>
		public void NPersistNonPrimaryPropertyToEco(IPropertyMap propertyMap, EcoClass ecoClass)
		{
			//  Assume the parameters are not null

			//  Stub, do nothing.
			return;
		}

		/// <summary>
		/// Aggregations produce nothing. Read-only many-to-many and one-to-one properties are
		/// skipped. One-to-many properties are always converted. Any other ReferenceType value
		/// falls through and adds nothing. A many-to-many property creates a new class in the list
		/// and does not touch ecoClass.
		/// </summary>
		public void NPersistReferencePropertyToEco(IPropertyMap propertyMap, EcoClass ecoClass, EcoClassList ecoclasslist, Hashtable takenNames)
		{
			//  Assume all parameters have been instantiated

			switch (propertyMap.ReferenceType)
			{
				case (ReferenceTypeEnum.Aggregation):
					//  Ignore aggregation
					return;

				case (ReferenceTypeEnum.ManyMany):
					//  Many to many mapping
					if (!(propertyMap.IsReadOnly))
						NPersistManyManyPropertyToEco(propertyMap, ecoclasslist, takenNames);
					return;

				case (ReferenceTypeEnum.OneMany):
					NPersistOneManyPropertyToEco(propertyMap, ecoClass, ecoclasslist);
					return;

				case (ReferenceTypeEnum.OneOne):
					if (!propertyMap.IsReadOnly)
						NPersistOneOnePropertyToEco(propertyMap, ecoClass, ecoclasslist);
					return;
			}
		}

		/// <summary>
		/// Returns the long form of the name, built from the class and property names on both
		/// sides.
		/// </summary>
		public static string GetAssociationName(IPropertyMap propertyMap, Hashtable takenNames)
		{
			return NPersistToEco.GetLongAssociationName(propertyMap);
		}

		/// <summary>
		/// Sorting the two "Class_Property" parts ordinally gives the same name whichever side the
		/// call starts from. For Order.Lines with inverse OrderLine.Order, "Order_Lines" sorts
		/// after "OrderLine_Order" because '_' is greater than 'L', so the result is
		/// "OrderLine_Order_Order_Lines".
		/// </summary>
		protected static string GetLongAssociationName(IPropertyMap propertyMap)
		{
			IPropertyMap inverse = propertyMap.GetInversePropertyMap();
			string prop1;
			string prop2;
			string result = "";
			prop1 = propertyMap.ClassMap.Name + "_" + propertyMap.Name;
			if (inverse == null)
				result = prop1;
			else
			{
				prop2 = inverse.ClassMap.Name + "_" + inverse.Name;
				if (string.CompareOrdinal(prop1, prop2) < 0)
					result = prop1 + "_" + prop2;
				else
				{
					result = prop2 + "_" + prop1;
				}
			}
			return result;
		}

		/// <summary>
		/// Same ordering rule as the long form, but it uses only the property names. Lines and
		/// Order give "Lines_Order".
		/// </summary>
		protected static string GetShortAssociationName(IPropertyMap propertyMap)
		{
			IPropertyMap inverse = propertyMap.GetInversePropertyMap();
			string prop1 = propertyMap.Name;
			string prop2;
			string result;
			if (inverse == null)
				result = prop1;
			else
			{
				prop2 = inverse.Name;
				if (string.CompareOrdinal(prop1, prop2) < 0)
					result = prop1 + "_" + prop2;
				else
				{
					result = prop2 + "_" + prop1;
				}
			}
			return result;
		}

		/// <summary>
		/// Models the relation table as its own EcoClass, named after the association, with an
		/// attribute-mapped key and a main alias "&lt;name&gt;_1" on that table. A single link for
		/// this property carries its column and its additional columns. When the inverse property
		/// maps to the same table, a second link carries the inverse's columns. Every column is
		/// also appended to the alias key and to the key signature, so the key spans both sides.
		/// With no relation table, nothing is added.
		/// </summary>
		public void NPersistManyManyPropertyToEco(IPropertyMap propertyMap, EcoClassList ecoclasslist, Hashtable takenNames)
		{
			IColumnMap columnMap;
			EcoAlias ecoAlias;
			EcoAliasKey ecoAliasKey;
			EcoColumn ecoClmn;
			EcoSingleLink ecoSLink2 = null;
			IPropertyMap inverseMap;
			string assocName;
			EcoClass ecoClass;
			EcoAliasKey aliasKey;

			ITableMap relTable = propertyMap.GetTableMap();
			TablesToClasses t2c = new TablesToClasses();
			if (relTable != null)
			{
				//Extract pk for relation table
				assocName = NPersistToEco.GetAssociationName(propertyMap, takenNames);
				ecoClass = new EcoClass();
				ecoClass.Name = assocName;
				ecoclasslist.EcoClasses.Add(ecoClass);

				EcoKey ecoKey = new EcoKey();
				ecoKey.Name = DefaultKeyName;
				ecoKey.IsId = true;
				ecoKey.KeyMapper = DefAttrMapper;
				ecoClass.EcoKeys.Add(ecoKey);

				ecoAlias = new EcoAlias();
				ecoAlias.Name = assocName + "_1";
				ecoAlias.Table = relTable.Name;
				ecoAlias.ExtentRequiresDiscriminator = false;
				ecoAlias.IsMainId = true;
				ecoAliasKey = new EcoAliasKey();
				ecoAliasKey.Name = DefaultKeyName;

				//  This will add a mapping from the relation table to the left object
				EcoSingleLink ecoSLink1 = new EcoSingleLink();
				ecoSLink1.Name = propertyMap.Name;
				ecoSLink1.AliasName = assocName + "_1";

				// The link key reads "ReferencedClass.AliasKeyName". It is set only when the
				// referenced class already has a matching alias key, which is why all classes are
				// created before this runs.
				aliasKey = GetAliasKeyForReferenceProperty(propertyMap, ecoclasslist);
				if (aliasKey != null)
				{
					IClassMap refClassMap = propertyMap.GetReferencedClassMap();
					if (refClassMap != null)
						ecoSLink1.Key = refClassMap.Name + "." + aliasKey.Name;
				}

				columnMap = propertyMap.GetColumnMap();
				if (columnMap != null)
				{
					ecoClmn = new EcoColumn();
					ecoClmn.Name = columnMap.Name;
					ecoClmn.AllowNULL = columnMap.AllowNulls;
					ecoClmn.Length = columnMap.Precision.ToString();
					ecoAliasKey.KeyColumns.Add(ecoClmn);
					if (Strings.Len(ecoKey.Signature) > 0)
						ecoKey.Signature = ecoKey.Signature + ", ";
					ecoKey.Signature = ecoKey.Signature + t2c.GetPropertyTypeFromColumn(columnMap);

					EcoColumn ecoClmn2 = new EcoColumn();
					ecoClmn2.Name = columnMap.Name;
					ecoSLink1.Columns.Add(ecoClmn2);
				}
				// The additional columns are sorted on a copy so the property map keeps its own
				// order. The sorted order decides the column order in the key and in the link.
				ArrayList sarcolMaps = (ArrayList)propertyMap.GetAdditionalColumnMaps().Clone();
				sarcolMaps.Sort();
				foreach (IColumnMap tempLoopVar_columnMap in sarcolMaps)
				{
					columnMap = tempLoopVar_columnMap;
					ecoClmn = new EcoColumn();
					ecoClmn.Name = columnMap.Name;
					ecoClmn.AllowNULL = columnMap.AllowNulls;
					ecoClmn.Length = columnMap.Precision.ToString();
					ecoAliasKey.KeyColumns.Add(ecoClmn);
					if (Strings.Len(ecoKey.Signature) > 0)
						ecoKey.Signature = ecoKey.Signature + ", ";
					ecoKey.Signature = ecoKey.Signature + t2c.GetPropertyTypeFromColumn(columnMap);

					EcoColumn ecoClmn3 = new EcoColumn();
					ecoClmn3.Name = columnMap.Name;
					ecoSLink1.Columns.Add(ecoClmn3);
				}

				// Check if inverse property is in the same mtm mapping
				inverseMap = propertyMap.GetInversePropertyMap();
				if (inverseMap != null)
				{
					// The inverse is joined only when it shares the relation table. Otherwise the
					// relation class has one link.
					if (inverseMap.GetTableMap() == relTable)
					{
						ecoSLink2 = new EcoSingleLink();
						ecoSLink2.Name = inverseMap.Name;
						ecoSLink2.AliasName = assocName + "_1";

						aliasKey = GetAliasKeyForReferenceProperty(inverseMap, ecoclasslist);
						if (aliasKey != null)
						{
							IClassMap refClassMap = inverseMap.GetReferencedClassMap();
							if (refClassMap != null)
								ecoSLink2.Key = refClassMap.Name + "." + aliasKey.Name;
						}

						columnMap = inverseMap.GetColumnMap();
						if (columnMap != null)
						{
							ecoClmn = new EcoColumn();
							ecoClmn.Name = columnMap.Name;
							ecoClmn.AllowNULL = columnMap.AllowNulls;
							ecoClmn.Length = columnMap.Precision.ToString();
							ecoAliasKey.KeyColumns.Add(ecoClmn);
							if (Strings.Len(ecoKey.Signature) > 0)
								ecoKey.Signature = ecoKey.Signature + ", ";
							ecoKey.Signature = ecoKey.Signature + t2c.GetPropertyTypeFromColumn(columnMap);
							EcoColumn ecoClmn2 = new EcoColumn();
							ecoClmn2.Name = columnMap.Name;
							ecoSLink2.Columns.Add(ecoClmn2);
						}
						ArrayList sarcolMaps2 = (ArrayList)inverseMap.GetAdditionalColumnMaps().Clone();
						sarcolMaps2.Sort();
						foreach (IColumnMap tempLoopVar_columnMap2 in sarcolMaps2)
						{
							columnMap = tempLoopVar_columnMap2;
							ecoClmn = new EcoColumn();
							ecoClmn.Name = columnMap.Name;
							ecoClmn.AllowNULL = columnMap.AllowNulls;
							ecoClmn.Length = columnMap.Precision.ToString();
							ecoAliasKey.KeyColumns.Add(ecoClmn);
							if (Strings.Len(ecoKey.Signature) > 0)
								ecoKey.Signature = ecoKey.Signature + ", ";
							ecoKey.Signature = ecoKey.Signature + t2c.GetPropertyTypeFromColumn(columnMap);

							EcoColumn ecoClmn3 = new EcoColumn();
							ecoClmn3.Name = columnMap.Name;
							ecoSLink2.Columns.Add(ecoClmn3);
						}
					}
				}
				ecoAlias.EcoAliasKeys.Add(ecoAliasKey);
				ecoClass.EcoAliases.Add(ecoAlias);
				if (ecoSLink1 != null)
					ecoClass.EcoSingleLinks.Add(ecoSLink1);
				if (ecoSLink2 != null)
					ecoClass.EcoSingleLinks.Add(ecoSLink2);
			}
			return;
		}

		/// <summary>
		/// Adds one single link on the owning class, named after the property. The alias comes from
		/// GetAliasForProperty and the key from the referenced class's alias key. The columns are
		/// the main column followed by the sorted additional columns. The link is added even when
		/// the alias, key or columns are missing.
		/// </summary>
		public void NPersistOneManyPropertyToEco(IPropertyMap propertyMap, EcoClass ecoClass, EcoClassList ecoclasslist)
		{
			//  Assume all parameters have been instantiated
			IColumnMap columnMap;
			EcoAlias ecoAlias;
			EcoAliasKey ecoAliasKey;
			EcoColumn col;
			EcoSingleLink ecoSLink = new EcoSingleLink();

			columnMap = propertyMap.GetColumnMap();
			IClassMap referencedClassMap = propertyMap.GetReferencedClassMap();
			ecoSLink.Name = propertyMap.Name;
			ecoAlias = GetAliasForProperty(propertyMap, ecoClass);
			if (ecoAlias != null)
				ecoSLink.AliasName = ecoAlias.Name;
			ecoAliasKey = GetAliasKeyForReferenceProperty(propertyMap, ecoclasslist);
			if (!(ecoAliasKey == null || referencedClassMap == null))
				ecoSLink.Key = referencedClassMap.Name + "." + ecoAliasKey.Name;

			if (columnMap != null)
			{
				col = new EcoColumn();
				col.Name = columnMap.Name;
				col.AllowNULL = columnMap.AllowNulls;
				col.Length = columnMap.Precision.ToString();
				ecoSLink.Columns.Add(col);
				ArrayList coll = (ArrayList)propertyMap.GetAdditionalColumnMaps().Clone();
				coll.Sort();
				foreach (IColumnMap tempLoopVar_columnMap in coll)
				{
					columnMap = tempLoopVar_columnMap;
					col = new EcoColumn();
					col.Name = columnMap.Name;
					col.AllowNULL = columnMap.AllowNulls;
					col.Length = columnMap.Precision.ToString();
					ecoSLink.Columns.Add(col);
				}
			}
			ecoClass.EcoSingleLinks.Add(ecoSLink);
			return;
		}

		/// <summary>
		/// Builds the link the same way as the one-to-many case.
		/// </summary>
		public void NPersistOneOnePropertyToEco(IPropertyMap propertyMap, EcoClass ecoClass, EcoClassList ecoclasslist)
		{
			//  Assume all parameters have been instantiated
			IColumnMap columnMap;
			EcoAlias ecoAlias;
			EcoAliasKey ecoAliasKey;
			EcoColumn col;
			EcoSingleLink ecoSLink = new EcoSingleLink();

			columnMap = propertyMap.GetColumnMap();
			IClassMap referencedClassMap = propertyMap.GetReferencedClassMap();
			ecoSLink.Name = propertyMap.Name;
			ecoAlias = GetAliasForProperty(propertyMap, ecoClass);
			if (ecoAlias != null)
				ecoSLink.AliasName = ecoAlias.Name;
			ecoAliasKey = GetAliasKeyForReferenceProperty(propertyMap, ecoclasslist);
			if (!(ecoAliasKey == null || referencedClassMap == null))
				ecoSLink.Key = referencedClassMap.Name + "." + ecoAliasKey.Name;

			if (columnMap != null)
			{
				col = new EcoColumn();
				col.Name = columnMap.Name;
				col.AllowNULL = columnMap.AllowNulls;
				col.Length = columnMap.Precision.ToString();
				ecoSLink.Columns.Add(col);
				ArrayList coll = (ArrayList)propertyMap.GetAdditionalColumnMaps().Clone();
				coll.Sort();
				foreach (IColumnMap tempLoopVar_columnMap in coll)
				{
					columnMap = tempLoopVar_columnMap;
					col = new EcoColumn();
					col.Name = columnMap.Name;
					col.AllowNULL = columnMap.AllowNulls;
					col.Length = columnMap.Precision.ToString();
					ecoSLink.Columns.Add(col);
				}
			}
			ecoClass.EcoSingleLinks.Add(ecoSLink);
			return;
		}

		/// <summary>
		/// Finds the alias of ecoClass that stores this property. If the property sits in another
		/// table, its id columns identify the row. Otherwise the class identity columns do, plus
		/// the type column and this class's TypeValue. A matching alias is on the same table,
		/// ignoring case, with every alias key column in that set. Each of its discriminator
		/// columns must be the type column, and any class type condition with the discriminator's
		/// name must equal the type value. Returns the first match, or null if the table is null or
		/// nothing matches.
		/// </summary>
		public EcoAlias GetAliasForProperty(IPropertyMap propertyMap, EcoClass ecoClass)
		{
			//  Assume both paramters have been instantiated
			IColumnMap columnMap;
			IColumnMap columnMap2;
			EcoAlias ecoAlias;
			EcoAliasKey ecoAliasKey;
			EcoColumn col;
			EcoDiscriminator disc;
			EcoTypeCondition condition;
			ArrayList propertyColl = new ArrayList();
			IPropertyMap propItem;
			bool matching;
			ITableMap table = propertyMap.GetTableMap();
			IColumnMap typeColumn;
			ArrayList discColl = new ArrayList();
			string typeValue;
			Hashtable typeValues = new Hashtable();
			if (table != propertyMap.ClassMap.GetTableMap())
			{
				columnMap = propertyMap.GetIdColumnMap();
				propertyColl.Add(Strings.LCase(columnMap.Name));
				foreach (IColumnMap tempLoopVar_columnMap2 in propertyMap.GetAdditionalIdColumnMaps())
				{
					columnMap2 = tempLoopVar_columnMap2;
					propertyColl.Add(Strings.LCase(columnMap2.Name));
				}
			}
			else
			{
				foreach (IPropertyMap tempLoopVar_propItem in propertyMap.ClassMap.GetIdentityPropertyMaps())
				{
					propItem = tempLoopVar_propItem;
					columnMap = propItem.GetColumnMap();
					if (columnMap != null)
					{
						propertyColl.Add(Strings.LCase(columnMap.Name));
					}
				}
				typeColumn = propertyMap.ClassMap.GetTypeColumnMap();
				if (typeColumn != null)
				{
					typeValue = propertyMap.ClassMap.TypeValue;
					discColl.Add(Strings.LCase(typeColumn.Name));
					typeValues[Strings.LCase(typeColumn.Name)] = typeValue;
				}
			}

			if (table != null)
			{
				foreach (EcoAlias tempLoopVar_ecoAlias in ecoClass.EcoAliases)
				{
					ecoAlias = tempLoopVar_ecoAlias;
					// Names are lowercased on both sides, so a key column "ID" matches an identity
					// column "id".
					if (string.Compare(Strings.LCase(ecoAlias.Table), Strings.LCase(table.Name), false) == 0)
					{
						foreach (EcoAliasKey tempLoopVar_ecoAliasKey in ecoAlias.EcoAliasKeys)
						{
							ecoAliasKey = tempLoopVar_ecoAliasKey;
							matching = true;
							// This is a subset test: all alias key columns must be present, but
							// extra property columns are allowed. A key with no columns passes.
							foreach (EcoColumn tempLoopVar_ecoColumn in ecoAliasKey.KeyColumns)
							{
								col = tempLoopVar_ecoColumn;
								if (!(propertyColl.Contains(Strings.LCase(col.Name))))
								{
									matching = false;
									break;
								}
							}
							if (matching)
							{
								foreach (EcoDiscriminator tempLoopVar_disc in ecoAlias.EcoDiscriminators)
								{
									disc = tempLoopVar_disc;
									if (!(discColl.Contains(Strings.LCase(disc.Column))))
									{
										matching = false;
										break;
									}
									foreach (EcoTypeCondition tempLoopVar_condition in ecoClass.EcoTypeConditions)
									{
										condition = tempLoopVar_condition;
										if (string.Compare(condition.DiscriminatorName, disc.Name, false) == 0)
											if (Conversions.ToBoolean((Operators.NotObject(Operators.CompareObjectEqual(condition.Value, typeValues[Strings.LCase(disc.Column)], false)))))
											{
												matching = false;
												break;
											}
									}
									if (!matching)
									{
										break;
									}
								}


							}
							if (matching)
								return ecoAlias;
						}
					}
				}

			}

			return null;
		}

		/// <summary>
		/// Finds the alias key of the referenced class that the property's columns point to. The
		/// target table is the one holding the primary key of the property's column. If that table
		/// is not the referenced class's own table, the property's own column names are used.
		/// Otherwise the referenced class's identity columns are used, plus its type column and
		/// value. The rest of the matching follows GetAliasForProperty. Returns null when there is
		/// no column map, no target table, no referenced class, or no class of that name in the
		/// list.
		/// </summary>
		public EcoAliasKey GetAliasKeyForReferenceProperty(IPropertyMap propertyMap, EcoClassList ecoclasslist)
		{
			IColumnMap columnMap = propertyMap.GetColumnMap();
			IColumnMap columnMap2;
			EcoAlias ecoAlias;
			EcoAliasKey ecoAliasKey;
			EcoColumn col;
			EcoDiscriminator disc;
			EcoTypeCondition condition;
			EcoClass ecoClass = null;
			ArrayList propertyColl = new ArrayList();
			IPropertyMap propItem;
			bool matching;
			IClassMap refClassMap;
			ITableMap refTable;
			IColumnMap typeColumn;
			ArrayList discColl = new ArrayList();
			string typeValue;
			Hashtable typeValues = new Hashtable();
			if (columnMap != null)
			{
				refTable = columnMap.GetPrimaryKeyTableMap();
				if (refTable != null)
				{
					refClassMap = propertyMap.GetReferencedClassMap();
					if (refClassMap != null)
					{

						if (refTable != refClassMap.GetTableMap())
						{
							columnMap = propertyMap.GetColumnMap();
							propertyColl.Add(Strings.LCase(columnMap.Name));
							foreach (IColumnMap tempLoopVar_columnMap2 in propertyMap.GetAdditionalColumnMaps())
							{
								columnMap2 = tempLoopVar_columnMap2;
								propertyColl.Add(Strings.LCase(columnMap2.Name));
							}
						}
						else
						{
							foreach (IPropertyMap tempLoopVar_propItem in refClassMap.GetIdentityPropertyMaps())
							{
								propItem = tempLoopVar_propItem;
								columnMap = propItem.GetColumnMap();
								if (columnMap != null)
								{
									propertyColl.Add(Strings.LCase(columnMap.Name));
								}
							}
							typeColumn = refClassMap.GetTypeColumnMap();
							if (typeColumn != null)
							{
								typeValue = refClassMap.TypeValue;
								discColl.Add(Strings.LCase(typeColumn.Name));
								typeValues[Strings.LCase(typeColumn.Name)] = typeValue;
							}
						}
						foreach (EcoClass tempLoopVar_ecoClass in ecoclasslist.EcoClasses)
						{
							// The class is found by an exact, case-sensitive name comparison, and
							// the first match wins.
							if (string.Compare(tempLoopVar_ecoClass.Name, refClassMap.Name, false) == 0)
							{
								ecoClass = tempLoopVar_ecoClass;
								break;
							}
						}
						if (ecoClass != null)
						{

							foreach (EcoAlias tempLoopVar_ecoAlias in ecoClass.EcoAliases)
							{
								ecoAlias = tempLoopVar_ecoAlias;
								if (string.Compare(Strings.LCase(ecoAlias.Table), Strings.LCase(refTable.Name), false) == 0)
								{
									foreach (EcoAliasKey tempLoopVar_ecoAliasKey in ecoAlias.EcoAliasKeys)
									{
										ecoAliasKey = tempLoopVar_ecoAliasKey;
										matching = true;
										foreach (EcoColumn tempLoopVar_ecoColumn in ecoAliasKey.KeyColumns)
										{
											col = tempLoopVar_ecoColumn;
											if (!(propertyColl.Contains(Strings.LCase(col.Name))))
											{
												matching = false;
												break;
											}
										}
										if (matching)
										{
											foreach (EcoDiscriminator tempLoopVar_disc in ecoAlias.EcoDiscriminators)
											{
												disc = tempLoopVar_disc;
												if (!(discColl.Contains(Strings.LCase(disc.Column))))
												{
													matching = false;
													break;
												}
												foreach (EcoTypeCondition tempLoopVar_condition in ecoClass.EcoTypeConditions)
												{
													condition = tempLoopVar_condition;
													if (string.Compare(condition.DiscriminatorName, disc.Name, false) == 0)
														if (Conversions.ToBoolean((Operators.NotObject(Operators.CompareObjectEqual(condition.Value, typeValues[Strings.LCase(disc.Column)], false)))))
														{
															matching = false;
															break;
														}
												}
												if (!matching)
												{
													break;
												}
											}
										}
										if (matching)
											return ecoAliasKey;
									}
								}
							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Parses the metadata as XML and converts each top-level "Alias" element, or each one
		/// inside a single wrapping element, into an alias of ecoClass. Malformed XML makes
		/// LoadXml throw.
		/// </summary>
		public void AddAdditionalAliases(EcoClass ecoClass, EcoClassList ecoclasslist, string xml)
		{
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			doc.XmlResolver = null;
			// Wrapping the text in one root lets the metadata hold several sibling elements.
			// Setting XmlResolver to null stops the load from resolving external resources.
			doc.LoadXml("<Aliases>" + xml + "</Aliases>");
			XmlToEco converter = new XmlToEco();
			// The union matches Alias elements directly under the root or exactly one level
			// deeper. Each one is converted against the whole class list.
			foreach (System.Xml.XmlNode node in doc.SelectNodes("/Aliases/Alias | /Aliases/*/Alias"))
			{
				converter.XmlAliasToEco(node, ecoclasslist, ecoClass);
			}
		}

	}

}
