/*
 * Loads a .NET XmlDocument from a stream and copies it, element by element and recursively, into
 * an XMLElement tree; the XmlDocument and the copied root are both passed to the XMLDocument
 * constructor.
 */
using System;
namespace com.elrevia.starteam.xml
{
	internal class MSXMLBuilder
	{
		internal MSXMLBuilder()
		{
		}
		
		public virtual XMLDocument build(System.IO.Stream s)
		{
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			doc.Load(s);
			return build(doc);
		}
		
		public virtual XMLDocument build(System.Xml.XmlDocument doc)
		{
			return new XMLDocument(doc, build(doc.DocumentElement));
		}
		
		public virtual XMLElement build(System.Xml.XmlElement in_Renamed)
		{
			XMLElement copy = new XMLElement(in_Renamed.Name);
			
			System.Xml.XmlAttributeCollection attrs = in_Renamed.Attributes;
			int l = attrs.Count;
			for (int i = 0; i < l; i++)
			{
				System.Xml.XmlNode node = attrs.Item(i);
				
				System.Xml.XmlNodeType type = node.NodeType;
				if (type == System.Xml.XmlNodeType.Attribute)
				{
					System.Xml.XmlAttribute a = (System.Xml.XmlAttribute) node;
					System.String aName = a.Name;
					System.String aValue = a.Value;
					// An attribute with a null name or a null value is skipped instead of copied.
					if (aName != null && aValue != null)
					{
						copy.setAttribute(aName, aValue);
					}
				}
			}
			
			System.Xml.XmlNodeList childNodes = in_Renamed.ChildNodes;
			l = childNodes.Count;
			for (int i = 0; i < l; i++)
			{
				System.Xml.XmlNode node = childNodes.Item(i);
				System.Xml.XmlNodeType type = node.NodeType;
				// Child elements are copied recursively, and text and CDATA are appended to the
				// element's text in document order; other node types, such as comments, are
				// dropped.
				if (type == System.Xml.XmlNodeType.Element)
				{
					copy.addChild(build((System.Xml.XmlElement) node));
				}
				else if (type == System.Xml.XmlNodeType.Text || type == System.Xml.XmlNodeType.CDATA)
				{
					copy.appendText(node.Value);
				}
			}
			
			return copy;
		}
	}
}
