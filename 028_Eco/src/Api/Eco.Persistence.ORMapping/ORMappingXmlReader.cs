using System;
using System.Globalization;
using System.Xml;

namespace Eco.Persistence.ORMapping
{
	/// <summary>
	/// Reads a mapping written by ORMappingXmlGenerator. What the file names (tables, keys,
	/// aliases, columns, classes) is resolved when the mapping is validated.
	/// </summary>
	public class ORMappingXmlReader
	{
		public ORMappingDefinition ReadMappingXml(string fileName)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(fileName);
			return ReadMappingXml(doc);
		}

		public ORMappingDefinition ReadMappingXml(XmlDocument doc)
		{
			ORMappingDefinition result = new ORMappingDefinition();
			XmlElement root = doc.DocumentElement;
			// A document without a root element gives an empty mapping.
			if (root == null)
				return result;
			// SelectNodes with a bare name matches direct children only, here and in every loop
			// below.
			foreach (XmlElement dbElement in root.SelectNodes("Database"))
			{
				DatabaseDefinition db = new DatabaseDefinition(dbElement.GetAttribute("Name"));
				result.Databases.Add(db);
				foreach (XmlElement tableElement in dbElement.SelectNodes("Table"))
				{
					TableDefinition table = db.EnsureTable(tableElement.GetAttribute("Name"));
					// SqlName is changed only when the file carries it; the generator leaves it
					// out when it equals Name.
					if (tableElement.HasAttribute("SqlName"))
						table.SqlName = tableElement.GetAttribute("SqlName");
					foreach (XmlElement columnElement in tableElement.SelectNodes("Column"))
					{
						ColumnDefinition column = table.EnsureColumn(columnElement.GetAttribute("Name"));
						if (columnElement.HasAttribute("SqlName"))
							column.SqlName = columnElement.GetAttribute("SqlName");
						column.SqlType = columnElement.GetAttribute("SqlType");
						// Defaults match what the generator leaves out: AllowNull true, Length -1.
						column.AllowNull = Bool(columnElement, "AllowNull", true);
						column.Length = Int(columnElement, "Length", -1);
						column.DefaultValue = columnElement.GetAttribute("DefaultValue");
					}
					foreach (XmlElement indexElement in tableElement.SelectNodes("Index"))
					{
						System.Collections.ArrayList columns = new System.Collections.ArrayList();
						// Index columns are taken by name from the same table.
						foreach (string name in Split(indexElement.GetAttribute("Columns")))
							columns.Add(table.EnsureColumn(name));
						IndexDefinition index = table.EnsureIndex(columns, Bool(indexElement, "IsPrimary", false), Bool(indexElement, "IsUnique", false));
						if (indexElement.HasAttribute("Name"))
							index.Name = indexElement.GetAttribute("Name");
					}
				}
			}
			foreach (XmlElement classElement in root.SelectNodes("Class"))
			{
				ClassDefinition cls = new ClassDefinition(result);
				cls.Name = classElement.GetAttribute("Name");
				if (classElement.HasAttribute("SuperClass"))
					cls.SuperClass = result.Classes[classElement.GetAttribute("SuperClass")];
				if (classElement.HasAttribute("Database"))
					cls.Database = result.Databases[classElement.GetAttribute("Database")];
				foreach (XmlElement keyElement in classElement.SelectNodes("Key"))
				{
					KeyDefinition key = new KeyDefinition();
					key.Name = keyElement.GetAttribute("Name");
					// Empty entries are dropped: "A;;B" gives A and B, and an empty attribute
					// gives no entries.
					foreach (string signature in Split(keyElement.GetAttribute("Signature")))
						key.Signature.Add(signature);
					key.KeyMapperName = keyElement.GetAttribute("KeyMapper");
					key.IsId = Bool(keyElement, "IsId", false);
					cls.Keys.Add(key);
				}
				foreach (XmlElement discElement in classElement.SelectNodes("Discriminator"))
				{
					TypeDiscriminator disc = new TypeDiscriminator();
					disc.Name = discElement.GetAttribute("Name");
					disc.Signature = discElement.GetAttribute("Signature");
					cls.Discriminators.Add(disc);
				}
				foreach (XmlElement valueElement in classElement.SelectNodes("DiscriminatorValue"))
				{
					TypeCondition value = new TypeCondition();
					value.Name = valueElement.GetAttribute("Name");
					value.Value = valueElement.GetAttribute("Value");
					value.IsFinal = Bool(valueElement, "IsFinal", false);
					value.Class_ = cls;
					cls.DiscriminatorValues.Add(value);
				}
				foreach (XmlElement aliasElement in classElement.SelectNodes("Alias"))
				{
					AliasDefinition alias = new AliasDefinition();
					alias.Name = aliasElement.GetAttribute("Name");
					alias.TableName = aliasElement.GetAttribute("Table");
					alias.IsMainAlias = Bool(aliasElement, "IsMainAlias", false);
					alias.ExtentRequiresDiscriminator = Bool(aliasElement, "ExtentRequiresDiscriminator", false);
					alias.ContainsStartTime = Bool(aliasElement, "ContainsStartTime", false);
					alias.ContainsStopTime = Bool(aliasElement, "ContainsStopTime", false);
					foreach (XmlElement keyElement in aliasElement.SelectNodes("KeyImplementation"))
					{
						KeyImplementation keyImpl = new KeyImplementation(alias);
						keyImpl.Name = keyElement.GetAttribute("Name");
						foreach (string column in Split(keyElement.GetAttribute("Columns")))
							keyImpl.KeyColumns.Add(column);
						keyImpl.AutoInc = Bool(keyElement, "AutoInc", false);
						foreach (XmlElement constantElement in keyElement.SelectNodes("ConstantColumn"))
						{
							ConstantColumnDefinition constant = new ConstantColumnDefinition();
							// A reference is built even from an empty Column attribute. It is
							// bound to the alias being read.
							constant.ColumnRef = new ColumnReference(constantElement.GetAttribute("Column"));
							constant.ColumnRef.Alias = alias;
							constant.Signature = constantElement.GetAttribute("Signature");
							constant.Value = constantElement.GetAttribute("Value");
							keyImpl.ConstantColumns.Add(constant);
						}
						alias.Keys.Add(keyImpl);
					}
					foreach (XmlElement discElement in aliasElement.SelectNodes("DiscriminatorImplementation"))
					{
						TypeDiscriminatorImplementation disc = new TypeDiscriminatorImplementation();
						disc.Name = discElement.GetAttribute("Name");
						disc.ColumnName = discElement.GetAttribute("Column");
						alias.Discriminators.Add(disc);
					}
					cls.Aliases.Add(alias);
				}
				// The union path returns nodes in document order, so attributes and single links
				// keep the order they were written in.
				foreach (XmlElement featureElement in classElement.ChildNodes.Count > 0 ? classElement.SelectNodes("Attribute|SingleLink") : classElement.SelectNodes("Attribute"))
				{
					StructuralFeatureDefinition feature;
					// Only the element name decides the kind. Everything else is read as an
					// attribute.
					if (featureElement.Name == "SingleLink")
					{
						SingleLinkDefinition link = new SingleLinkDefinition();
						link.ClassName = featureElement.GetAttribute("OtherEnd");
						link.KeyName = featureElement.GetAttribute("Key");
						link.OrderColumnName = featureElement.GetAttribute("OrderColumn");
						link.IsConstrained = Bool(featureElement, "IsConstrained", false);
						feature = link;
					}
					else
					{
						AttributeDefinition attribute = new AttributeDefinition();
						attribute.AttributeMapper = featureElement.GetAttribute("Mapper");
						attribute.Length = Int(featureElement, "Length", -1);
						feature = attribute;
					}
					feature.Name = featureElement.GetAttribute("Name");
					feature.AliasName = featureElement.GetAttribute("Alias");
					feature.AllowNull = Bool(featureElement, "AllowNull", true);
					feature.Pseudo = Bool(featureElement, "Pseudo", false);
					foreach (string column in Split(featureElement.GetAttribute("Columns")))
						feature.Columns.Add(column);
					cls.Features.Add(feature);
				}
				// Added only once fully read. From here on it is visible to SuperClass look-ups of
				// later classes.
				result.Classes.Add(cls);
			}
			return result;
		}

		/// <summary>
		/// Null or empty gives an empty array.
		/// </summary>
		private static string[] Split(string list)
		{
			return (list ?? "").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
		}

		/// <summary>
		/// A missing attribute gives the default. A present one is true only for "True" in any
		/// case, without trimming, so "" or "yes" read false.
		/// </summary>
		private static bool Bool(XmlElement element, string name, bool defaultValue)
		{
			if (!element.HasAttribute(name))
				return defaultValue;
			return string.Compare(element.GetAttribute(name), "True", StringComparison.OrdinalIgnoreCase) == 0;
		}

		/// <summary>
		/// A missing or unparsable value gives the default: "12" gives 12, while "abc" with default
		/// -1 gives -1.
		/// </summary>
		private static int Int(XmlElement element, string name, int defaultValue)
		{
			int result;
			if (element.HasAttribute(name) && int.TryParse(element.GetAttribute(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
				return result;
			return defaultValue;
		}
	}
}
