using System;
using System.Reflection;
using System.Xml;

namespace Eco.ModelLayer
{
	/// <summary>
	/// Reads a data type file (EcoDatatypes.xml) into a TypeDictionary. Each element under the root
	/// is one type: its common name in the attribute CommonName (or Name), its CLR type's full name
	/// in CanonicalName (or Type), and its spelling in a generated language in child elements
	/// &lt;LanguageName Language="C#" Name="string"/&gt; (the name may also be the element's text).
	/// Attribute names are matched without case. A CLR type that cannot be found here leaves the
	/// entry without a type; a later entry with the same common name replaces an earlier one.
	/// </summary>
	public class TypeDictionaryReader
	{
		public void ReadFromFile(string fileName, TypeDictionary dictionary)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(fileName);
			Read(doc, dictionary);
		}

		public void Read(XmlDocument doc, TypeDictionary dictionary)
		{
			if (dictionary == null)
				throw new ArgumentNullException("dictionary");
			if (doc.DocumentElement == null)
				return;
			foreach (XmlNode node in doc.DocumentElement.ChildNodes)
			{
				XmlElement typeElement = node as XmlElement;
				if (typeElement == null)
					continue;
				string commonName = AttributeValue(typeElement, "CommonName", "Name");
				if (string.IsNullOrEmpty(commonName))
					continue;
				TypeDictionaryEntry entry = new TypeDictionaryEntry(commonName, dictionary);
				string canonicalName = AttributeValue(typeElement, "CanonicalName", "Type");
				if (!string.IsNullOrEmpty(canonicalName))
					entry.Type = FindType(canonicalName);
				foreach (XmlNode child in typeElement.ChildNodes)
				{
					XmlElement languageElement = child as XmlElement;
					if (languageElement == null)
						continue;
					string language = AttributeValue(languageElement, "Language", null);
					string name = AttributeValue(languageElement, "Name", null);
					if (string.IsNullOrEmpty(name))
						name = languageElement.InnerText.Trim();
					if (!string.IsNullOrEmpty(language) && !string.IsNullOrEmpty(name))
						entry.SetLanguageName(language, name);
				}
				dictionary.AddType(entry);
			}
		}

		private static string AttributeValue(XmlElement element, string name, string otherName)
		{
			foreach (XmlAttribute attr in element.Attributes)
				if (string.Compare(attr.Name, name, StringComparison.OrdinalIgnoreCase) == 0
					|| (otherName != null && string.Compare(attr.Name, otherName, StringComparison.OrdinalIgnoreCase) == 0))
					return attr.Value;
			return null;
		}

		/// <summary>The CLR type of the name: an assembly-qualified or system type, else a type of a loaded assembly; null when none.</summary>
		private static Type FindType(string name)
		{
			Type result = Type.GetType(name, false);
			if (result != null)
				return result;
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				result = assembly.GetType(name, false);
				if (result != null)
					return result;
			}
			return null;
		}
	}
}
