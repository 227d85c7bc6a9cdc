/*
 * Loads tagged value definitions (tag, type, default) for each metaclass from an XML file in the
 * IDE's bin directory. They go into a table of tables, keyed first by metaclass name and then by
 * tag. The constructor reads the file once and calls fillEntry for each of six known metaclass
 * elements. A missing file or root element is reported by message box and leaves the tables empty.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Together.OpenAPI3.IDECore.MessageBox.MessageBoxAccess;

namespace Elrevia.Together.EcoSourceModel
{
	public class TaggedValueDefinition
	{
		string tag;
		string type;
		string defaultValue;

		internal TaggedValueDefinition(string tag, string type, string defaultvalue)
		{
			this.tag = tag;
			this.type = type;
			this.defaultValue = defaultvalue;
		}

		public string Tag 
		{
			get { return tag; }
		}

		public string Type 
		{
			get { return type; }
		}

		public string DefaultValue
		{
			get { return defaultValue; }
		}
	}	

	public class DefaultTaggedValues
	{
		Hashtable currentDict = new Hashtable();

		public Hashtable GetDefinitions(string metatype)
		{
			// GetDefinitions never returns null. An unknown metatype gets a new empty table stored
			// under that name, so later callers share and fill the same table.
			Hashtable result = (Hashtable)currentDict[metatype];
			if (result == null)
			{
				result = new Hashtable();
				currentDict.Add(metatype, result);
			}

			return result;
		}

		public DefaultTaggedValues()
		{			
			IOTAService serv = (IOTAService)ElreviaIDE.GetService(typeof(IOTAService));
			string p = Path.Combine(serv.BinDirectory, "EcoTaggedValues.xml");
			if (File.Exists(p) == true)
			{
				XmlDocument doc = new XmlDocument();
				// With no resolver, DTDs and external entities the file refers to are not fetched.
				doc.XmlResolver = null;
				doc.Load(p);

				XmlElement root = doc["TagDefinitions"];
				if (root != null)
				{
					XmlElement metaClasses = root["MetaClasses"];
					if (metaClasses != null)
					{
						// fill a class
						fillEntry(metaClasses["Class"], "Class");
						fillEntry(metaClasses["Attribute"], "Attribute");
						fillEntry(metaClasses["Operation"], "Operation");
						fillEntry(metaClasses["Association"], "Association");
						fillEntry(metaClasses["AssociationEnd"], "AssociationEnd");
						fillEntry(metaClasses["Package"], "Package");
					}
					else
					{
						MessageBox.Show(EcoSourceModelResources.GetString("sXmlMetaClassesError"));
					}
				}
				else
				{
					MessageBox.Show(EcoSourceModelResources.GetString("sXmlTagDefinitionsError"));
				}
			}
			else
			{
				MessageBox.Show(EcoSourceModelResources.GetString("sXmlOpenError", p));
			}
		}

		void fillEntry(XmlElement root, string name)
		{
			// A missing metaclass element is skipped without a message, and its table is created
			// only on a later GetDefinitions call.
			if (root != null)
			{
				Hashtable dict = GetDefinitions(name);

				foreach(XmlNode node in root.ChildNodes)
				{							
					XmlElement el = node as XmlElement;
					if (el == null)
						continue;
					TaggedValueDefinition def = new TaggedValueDefinition(
						el.GetAttribute("tag"), el.GetAttribute("type"), el.GetAttribute("default"));
					// Hashtable.Add throws when a tag appears twice within one metaclass. The loop
					// skips every child that is not an XmlElement, such as comments.
					dict.Add(def.Tag, def);
				}
			}
		}

		/// <summary>
		/// The static initializer builds the instance, so the file is read and any message box
		/// appears when the class is first used.
		/// </summary>
		static DefaultTaggedValues instance = new DefaultTaggedValues();

		public static DefaultTaggedValues Instance 
		{
			get 
			{
				return instance;
			}
		}
	}	
}
