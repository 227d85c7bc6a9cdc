/*
 * Saves and loads the data block as indented UTF-8 XML in FileName and carries the mapper's
 * auto-increment counters alongside the object data. Writing converts the block to an XML
 * document, adds an AutoIncValues element under EcoData and saves the result. Reading parses the
 * file, converts it back and restores each counter into m_AutoIncValues. A fresh converter gets
 * the StrictParsing and DebugMode settings on both paths, so a file is read with the same options
 * it is written with.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Text;
using System.Drawing;
using System.Drawing.Design;

using Eco.UmlRt;
using Eco.DesignTimeAttributes;
using Eco.DataRepresentation;
using Eco.Globalization;
using Eco.Handles;
using Eco.Persistence.Xml;

namespace Eco.Persistence
{
	/// <summary>
	/// Provides a PersistenceMapper for Xml format.
	/// </summary>
	[ComponentHelpAttribute("Eco.Persistence.Xml.Design.PersistenceMapperXmlInspector", "Eco.Persistence.Xml.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=46a833be9e90de8c")]
	[Designer("Eco.Persistence.Design.PersistenceMapperDesignerXml, Eco.Persistence.Xml.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=46a833be9e90de8c", typeof(System.ComponentModel.Design.IDesigner))]
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(PersistenceMapperXml), "Eco.Persistence.PersistenceMapperXml.bmp")]
	public sealed class PersistenceMapperXml : PersistenceMapperFile
	{
		#region Private parts

		/// <summary>
		/// These start values match the DefaultValue attributes below, so the designer treats
		/// untouched properties as default.
		/// </summary>
		private bool m_StrictParsing = false;
		private bool m_DebugMode = true;

		#endregion

		#region Public interface

		[DefaultValue(false)]
		public bool StrictParsing
		{
			get { return this.m_StrictParsing; }
			set { m_StrictParsing = value; }
		}

		[DefaultValue(true)]
		public bool DebugMode
		{
			get { return m_DebugMode; }
			set { m_DebugMode = value; }
		}

		#endregion

		#region Protected parts

		protected override void WriteDatablock(Datablock datablock)
		{
			DatablockConverter datablockConverter = new DatablockConverter(TypeSystem);
			datablockConverter.Compact = false;
			datablockConverter.DebugMode = DebugMode;
			datablockConverter.StrictParsing = StrictParsing;
			XmlDocument document = datablockConverter.ConvertToXml(datablock);

			XmlElement ecoData = datablockConverter.FindChild(document, "EcoData");

			XmlElement autoIncValues = datablockConverter.CreateChild(ecoData, "AutoIncValues", document);
			// Each counter becomes one child element named after its key. For example, attribute
			// Number on class Order holding 42 gives an Order.Number element with value 42, and
			// the id and version keys use the fixed names id and version.
			foreach (object key in m_AutoIncValues.Keys)
			{
				string name;
				if (key is IAttribute)
				{
					IAttribute attribute = key as IAttribute;
					name = string.Format("{0}.{1}", ((IModelElement)attribute.Owner).Name, ((IModelElement)attribute).Name);
				}
				else
				{
					// Any other key throws here, before the file is opened, so the existing file
					// is left unchanged.
					if (key == idkey)
						name = "id";
					else if (key == versionkey)
						name = "version";
					else
						throw new InvalidOperationException(XmlStringRes.UnknownAutoincKey);
				}
				XmlNode autoInctValueChild = datablockConverter.CreateChild(autoIncValues, name, document);
				datablockConverter.SetAttribute(autoInctValueChild, document, "value", m_AutoIncValues[key].ToString());
			}

			// FileName is overwritten in UTF-8, and the writer is closed in finally even if saving
			// fails.
			XmlTextWriter textWriter = new XmlTextWriter(FileName, Encoding.UTF8);
			try
			{
				textWriter.Formatting = Formatting.Indented;
				document.Save(textWriter);
			}
			finally
			{
				textWriter.Close();
			}
		}

		protected override Datablock ReadDatablock()
		{
			XmlDocument document = new XmlDocument();
			XmlTextReader textReader = new XmlTextReader(this.FileName);
			// A null resolver stops the reader from fetching external DTDs or entities while
			// loading.
			textReader.XmlResolver = null;
			try
			{
				document.Load(textReader);
			}
			catch (Exception e)
			{
				// Any load error is rethrown carrying the file name and the parser's message, with
				// the original kept as the inner exception.
				throw new InvalidOperationException(XmlStringRes.sFailedToLoadXmlFile(this.FileName, e.Message), e);
			}
			finally
			{
				textReader.Close();
			}

			DatablockConverter datablockConverter = new DatablockConverter(TypeSystem);
			datablockConverter.Compact = false;
			datablockConverter.DebugMode = DebugMode;
			datablockConverter.StrictParsing = StrictParsing;

			// Files without EcoData content fall back to the base class's SOAP reader.
			if (datablockConverter.ContainsEcoData(document))
			{
				Datablock datablock1 = datablockConverter.ConvertToDatablock(document);

				XmlElement ecoData = datablockConverter.FindChild(document, "EcoData");
				XmlElement autoInc = datablockConverter.FindChild(ecoData, "AutoIncValues");
				if (autoInc != null)
				{
					foreach (XmlNode child in autoInc.ChildNodes)
					{
						XmlElement elem = child as XmlElement;
						if (elem == null)
							continue;
						// An empty or non-numeric value attribute makes int.Parse throw, which
						// aborts the whole read.
						int value = int.Parse(elem.GetAttribute("value"));
						object key = null;
						if (child.Name == "id")
						{
							key = idkey;
						}
						else if (child.Name == "version")
						{
							key = versionkey;
						}
						else
						{
							// Only names with exactly one dot are mapped. The class is looked up
							// by name and then through the converter by id, and the attribute by
							// name and then through the converter. Names that do not match leave
							// key null and are skipped.
							string[] parts = child.Name.Split('.');
							if (elem != null && parts.Length == 2)
							{
								IClass c = TypeSystem.AllClasses.GetItemByName(parts[0]);
								if (c == null)
									c = datablockConverter.GetClassById(parts[0]);
								IAttribute a = c.AllStructuralFeatures.GetItemByName(parts[1]) as IAttribute;
								if (a == null)
									a = datablockConverter.GetAttributeByName(c, parts[0], parts[1]);
								key = a;
							}
						}
						// Counters are overwritten key by key, so keys absent from the file keep
						// their current values.
						if (key != null)
							m_AutoIncValues[key] = value;
					}
				}

				return datablock1;
			}
			else
				return base.ReadDatablock();
		}

		#endregion
	}
}
