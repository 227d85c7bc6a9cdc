using System;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Xml;

namespace Eco.Persistence.ORMapping
{
	/// <summary>
	/// Writes a mapping as XML (read back by ORMappingXmlReader): its databases with their tables,
	/// columns and indices, and its classes with their keys, discriminators, aliases and members.
	/// Lists of column names are separated by semicolons.
	/// </summary>
	public class ORMappingXmlGenerator
	{
		/// <summary>
		/// The writer is disposed inside the using block so that all output is flushed before the
		/// text is read out.
		/// </summary>
		public string GenerateMappingXmlString(ORMappingDefinition mapping)
		{
			StringWriter result = new StringWriter();
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.OmitXmlDeclaration = true;
			using (XmlWriter writer = XmlWriter.Create(result, settings))
				GenerateMappingXml(mapping, writer);
			return result.ToString();
		}

		/// <summary>
		/// Built by parsing the generated text, so the document holds exactly what the string form
		/// holds.
		/// </summary>
		public XmlDocument GenerateMappingXml(ORMappingDefinition mapping)
		{
			XmlDocument result = new XmlDocument();
			result.LoadXml(GenerateMappingXmlString(mapping));
			return result;
		}

		/// <summary>
		/// Null or empty values are left out entirely. The reader's GetAttribute gives "" for a
		/// missing attribute, so both read back as empty.
		/// </summary>
		private static void Attr(XmlWriter writer, string name, string value)
		{
			if (!string.IsNullOrEmpty(value))
				writer.WriteAttributeString(name, value);
		}

		/// <summary>
		/// Only true is written. The reader defaults every such flag to false when it is missing.
		/// </summary>
		private static void Flag(XmlWriter writer, string name, bool value)
		{
			if (value)
				writer.WriteAttributeString(name, "True");
		}

		/// <summary>
		/// Joined with ';' and no trailing separator: columns A and B give "A;B", and an empty
		/// collection gives "".
		/// </summary>
		private static string Names(ColumnReferenceCollection columns)
		{
			StringBuilder result = new StringBuilder();
			foreach (ColumnReference column in columns)
			{
				if (result.Length > 0)
					result.Append(';');
				result.Append(column.ColumnName);
			}
			return result.ToString();
		}

		private static string Names(ColumnCollection columns)
		{
			StringBuilder result = new StringBuilder();
			foreach (ColumnDefinition column in columns)
			{
				if (result.Length > 0)
					result.Append(';');
				result.Append(column.Name);
			}
			return result.ToString();
		}

		public void GenerateMappingXml(ORMappingDefinition mapping, XmlWriter writer)
		{
			writer.WriteStartElement("Mapping");
			foreach (DatabaseDefinition db in mapping.Databases)
			{
				writer.WriteStartElement("Database");
				writer.WriteAttributeString("Name", db.Name);
				foreach (TableDefinition table in db.Tables)
				{
					writer.WriteStartElement("Table");
					writer.WriteAttributeString("Name", table.Name);
					// SqlName is written only when it differs from Name. The reader sets SqlName
					// only when the attribute is present.
					if (table.SqlName != table.Name)
						Attr(writer, "SqlName", table.SqlName);
					foreach (ColumnDefinition column in table.Columns)
					{
						writer.WriteStartElement("Column");
						writer.WriteAttributeString("Name", column.Name);
						if (column.SqlName != column.Name)
							Attr(writer, "SqlName", column.SqlName);
						Attr(writer, "SqlType", column.SqlType);
						// Always written, never as a Flag, because the reader defaults a missing
						// AllowNull to true. A false value must be explicit.
						writer.WriteAttributeString("AllowNull", column.AllowNull ? "True" : "False");
						// A negative length means none and is left out; the reader then falls back
						// to -1. Invariant culture matches the reader's invariant parse.
						if (column.Length >= 0)
							writer.WriteAttributeString("Length", column.Length.ToString(System.Globalization.CultureInfo.InvariantCulture));
						Attr(writer, "DefaultValue", column.DefaultValue);
						writer.WriteEndElement();
					}
					for (int i = 0; i < table.Indices.Count; i++)
					{
						IndexDefinition index = table.Indices[i];
						writer.WriteStartElement("Index");
						Attr(writer, "Name", index.Name);
						writer.WriteAttributeString("Columns", index.ColumnsAsString);
						Flag(writer, "IsPrimary", index.IsPrimary);
						Flag(writer, "IsUnique", index.IsUnique);
						writer.WriteEndElement();
					}
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			foreach (ClassDefinition cls in mapping.Classes)
			{
				writer.WriteStartElement("Class");
				writer.WriteAttributeString("Name", cls.Name);
				// The reader resolves SuperClass among classes it has already read. A superclass
				// must therefore come before its subclasses in mapping.Classes.
				if (cls.SuperClass != null)
					writer.WriteAttributeString("SuperClass", cls.SuperClass.Name);
				// Written by name only. The reader resolves it against the databases, which it
				// reads in full before any class.
				if (cls.Database != null)
					writer.WriteAttributeString("Database", cls.Database.Name);
				foreach (KeyDefinition key in cls.Keys)
				{
					writer.WriteStartElement("Key");
					writer.WriteAttributeString("Name", key.Name);
					// The signature is copied to an array only so it can be joined with ';'.
					string[] signature = new string[key.Signature.Count];
					key.Signature.CopyTo(signature, 0);
					writer.WriteAttributeString("Signature", string.Join(";", signature));
					Attr(writer, "KeyMapper", key.KeyMapperName);
					Flag(writer, "IsId", key.IsId);
					writer.WriteEndElement();
				}
				foreach (DiscriminatorDef disc in cls.Discriminators)
				{
					writer.WriteStartElement("Discriminator");
					writer.WriteAttributeString("Name", disc.Name);
					writer.WriteAttributeString("Signature", disc.Signature);
					writer.WriteEndElement();
				}
				foreach (DiscriminatorValue value in cls.DiscriminatorValues)
				{
					writer.WriteStartElement("DiscriminatorValue");
					writer.WriteAttributeString("Name", value.Name);
					writer.WriteAttributeString("Value", value.Value);
					Flag(writer, "IsFinal", value.IsFinal);
					writer.WriteEndElement();
				}
				foreach (AliasDefinition alias in cls.Aliases)
				{
					writer.WriteStartElement("Alias");
					writer.WriteAttributeString("Name", alias.Name);
					writer.WriteAttributeString("Table", alias.TableName);
					Flag(writer, "IsMainAlias", alias.IsMainAlias);
					Flag(writer, "ExtentRequiresDiscriminator", alias.ExtentRequiresDiscriminator);
					Flag(writer, "ContainsStartTime", alias.ContainsStartTime);
					Flag(writer, "ContainsStopTime", alias.ContainsStopTime);
					foreach (KeyImplementation keyImpl in alias.Keys)
					{
						writer.WriteStartElement("KeyImplementation");
						writer.WriteAttributeString("Name", keyImpl.Name);
						writer.WriteAttributeString("Columns", Names(keyImpl.KeyColumns));
						Flag(writer, "AutoInc", keyImpl.AutoInc);
						foreach (ConstantColumnDefinition constant in keyImpl.ConstantColumns)
						{
							writer.WriteStartElement("ConstantColumn");
							// A missing column reference is written as an empty Column. The reader
							// still builds a reference from it.
							writer.WriteAttributeString("Column", constant.ColumnRef == null ? "" : constant.ColumnRef.ColumnName);
							writer.WriteAttributeString("Signature", constant.Signature);
							writer.WriteAttributeString("Value", constant.Value);
							writer.WriteEndElement();
						}
						writer.WriteEndElement();
					}
					foreach (DiscriminatorImplementation disc in alias.Discriminators)
					{
						writer.WriteStartElement("DiscriminatorImplementation");
						writer.WriteAttributeString("Name", disc.Name);
						TypeDiscriminatorImplementation named = disc as TypeDiscriminatorImplementation;
						// The column comes from ColumnRef when set, else from the name held by a
						// TypeDiscriminatorImplementation, else "". The reader always reads it
						// back into ColumnName.
						writer.WriteAttributeString("Column", disc.ColumnRef != null ? disc.ColumnRef.ColumnName : (named == null ? "" : named.ColumnName));
						writer.WriteEndElement();
					}
					writer.WriteEndElement();
				}
				foreach (StructuralFeatureDefinition feature in cls.Features)
				{
					AttributeDefinition attribute = feature as AttributeDefinition;
					SingleLinkDefinition link = feature as SingleLinkDefinition;
					// Every feature that is not a single link is written as "Attribute". Mapper
					// and Length are added only for an AttributeDefinition.
					writer.WriteStartElement(link != null ? "SingleLink" : "Attribute");
					writer.WriteAttributeString("Name", feature.Name);
					writer.WriteAttributeString("Alias", feature.AliasName);
					writer.WriteAttributeString("Columns", Names(feature.Columns));
					// Taken from the first column when that column belongs to a table, otherwise
					// from the feature's own setting.
					writer.WriteAttributeString("AllowNull", (feature.Columns.Count > 0 && feature.Columns[0].Table != null ? feature.Columns[0].AllowNull : feature.AllowNull) ? "True" : "False");
					Flag(writer, "Pseudo", feature.Pseudo);
					if (attribute != null)
					{
						Attr(writer, "Mapper", attribute.AttributeMapper);
						if (attribute.Length >= 0)
							writer.WriteAttributeString("Length", attribute.Length.ToString(System.Globalization.CultureInfo.InvariantCulture));
					}
					if (link != null)
					{
						Attr(writer, "OtherEnd", link.ClassName);
						Attr(writer, "Key", link.KeyName);
						Attr(writer, "OrderColumn", link.OrderColumnName);
						Flag(writer, "IsConstrained", link.IsConstrained);
					}
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}
	}
}
