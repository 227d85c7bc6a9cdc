/*
 * Reads an XML object-relational mapping description and builds an in-memory Eco model from it: a
 * list of classes, each holding aliases, keys, attributes, single links, type discriminators and
 * type conditions. Conversion starts at XmlDocToEco, which selects the ClassDef elements and hands
 * each one to XmlClassToEco. That method, XmlAliasToEco and XmlAliasKeyToEco walk their child
 * elements by name and call one converter per element kind. Each converter creates a fresh Eco
 * object, copies whichever XML attributes are present onto it and appends it to its parent's
 * collection; only XmlClassToEco adds to the class list itself.
 */
#pragma warning disable 0219 // ignore unused variable warnings
#pragma warning disable 0162 // ignore unreachable code warnings
using System;
using BraraNia.ObjectMapper;
using BraraNia.ObjectMapper.Tools;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;

namespace BraraNia.ObjectMapper.Tools
{
    /// <summary>
    /// Holds no fields, so one instance can convert any number of documents, and calls share no
    /// state.
    /// </summary>
    public class XmlToEco
    {
        /// <summary>
        /// Loads the file at path and passes the parsed document to the XmlDocument overload. Load
        /// throws if the file cannot be read or is not well-formed XML, and no list is returned in
        /// that case.
        /// </summary>
        public Eco.EcoClassList XmlDocToEco(string path)
        {
            System.Xml.XmlDocument xmlDoc;
            xmlDoc = new System.Xml.XmlDocument();
            // With no resolver set, external resources that the document refers to, such as an
            // external DTD or external entities, are not fetched during Load.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(path);
            return XmlDocToEco(xmlDoc);
        }

        public Eco.EcoClassList XmlDocToEco(System.Xml.XmlDocument xmlDoc)
        {
            Eco.EcoClassList ecoClassList;
            ecoClassList = new Eco.EcoClassList();
            System.Xml.XmlNodeList xmlNodes;
            // This is an absolute XPath, so it only matches ClassDef elements directly under an
            // ORMapping root. If none match, the Classes root layout is tried. If that also
            // matches nothing, an empty list is returned rather than an error.
            xmlNodes = xmlDoc.SelectNodes("/ORMapping/ClassDef");
            if (xmlNodes.Count < 1)
                xmlNodes = xmlDoc.SelectNodes("/Classes/ClassDef");
            // Classes are appended in document order, so EcoClasses mirrors the order of the
            // ClassDef elements.
            foreach (System.Xml.XmlNode xmlThisNode in xmlNodes)
                XmlClassToEco(xmlThisNode, ecoClassList);
            return ecoClassList;
        }

        /// <summary>
        /// Adds the class to the list before reading its children. It then handles child kinds in a
        /// fixed sequence: aliases, discriminator definitions, discriminator values, keys,
        /// attributes and single links. Document order is kept within each kind, but the
        /// interleaving of different kinds in the XML is not. A bare element name in SelectNodes
        /// matches direct children only, so nested elements further down are ignored.
        /// </summary>
        public void XmlClassToEco(System.Xml.XmlNode xmlThisNode, Eco.EcoClassList ecoClassList)
        {
            Eco.EcoClass ecoClass;
            ecoClass = new Eco.EcoClass();
            // The attribute indexer returns null for a missing attribute, so a missing Name leaves
            // the property as the new EcoClass set it. The same pattern is used for every optional
            // attribute below.
            if (xmlThisNode.Attributes["Name"] != null)
                ecoClass.Name = xmlThisNode.Attributes["Name"].Value;
            ecoClassList.EcoClasses.Add(ecoClass);
            System.Xml.XmlNodeList xmlChildren;
            xmlChildren = xmlThisNode.SelectNodes("AliasDef");
            foreach (System.Xml.XmlNode xmlChild in xmlChildren)
                XmlAliasToEco(xmlChild, ecoClassList, ecoClass);
            xmlChildren = xmlThisNode.SelectNodes("DiscriminatorDef");
            foreach (System.Xml.XmlNode xmlChild in xmlChildren)
                XmlTypeDiscriminatorToEco(xmlChild, ecoClassList, ecoClass);
            xmlChildren = xmlThisNode.SelectNodes("DiscriminatorValue");
            foreach (System.Xml.XmlNode xmlChild in xmlChildren)
                XmlTypeConditionToEco(xmlChild, ecoClassList, ecoClass);
            xmlChildren = xmlThisNode.SelectNodes("KeyDef");
            foreach (System.Xml.XmlNode xmlChild in xmlChildren)
                XmlKeyToEco(xmlChild, ecoClassList, ecoClass);
            xmlChildren = xmlThisNode.SelectNodes("AttributeDef");
            foreach (System.Xml.XmlNode xmlChild in xmlChildren)
                XmlAttributeToEco(xmlChild, ecoClassList, ecoClass);
            xmlChildren = xmlThisNode.SelectNodes("SingleLinkDef");
            foreach (System.Xml.XmlNode xmlChild in xmlChildren)
                XmlSingleLinkToEco(xmlChild, ecoClassList, ecoClass);
        }

        /// <summary>
        /// Copies the alias settings, attaches the alias to the class, then converts its KeyImpl
        /// and DiscriminatorImpl children into keys and discriminators on that alias.
        /// </summary>
        public void XmlAliasToEco(System.Xml.XmlNode xmlThisNode, Eco.EcoClassList ecoClassList, Eco.EcoClass ecoClass)
        {
            Eco.EcoAlias ecoAlias;
            ecoAlias = new Eco.EcoAlias();
            if (xmlThisNode.Attributes["Name"] != null)
                ecoAlias.Name = xmlThisNode.Attributes["Name"].Value;
            // Conversions.ToBoolean accepts True or False in any letter case, or a number where
            // non-zero means true. Any other text throws InvalidCastException, which stops the
            // whole document conversion partway through.
            if (xmlThisNode.Attributes["ExtentRequiresDiscriminator"] != null)
                ecoAlias.ExtentRequiresDiscriminator = Conversions.ToBoolean(xmlThisNode.Attributes["ExtentRequiresDiscriminator"].Value);
            // The XML attribute is named IsMainAlias, but its value is stored in IsMainId.
            if (xmlThisNode.Attributes["IsMainAlias"] != null)
                ecoAlias.IsMainId = Conversions.ToBoolean(xmlThisNode.Attributes["IsMainAlias"].Value);
            if (xmlThisNode.Attributes["Table"] != null)
                ecoAlias.Table = xmlThisNode.Attributes["Table"].Value;
            ecoClass.EcoAliases.Add(ecoAlias);
            System.Xml.XmlNodeList xmlChildren;
            xmlChildren = xmlThisNode.SelectNodes("KeyImpl");
            foreach (System.Xml.XmlNode xmlChild in xmlChildren)
                XmlAliasKeyToEco(xmlChild, ecoClassList, ecoAlias);
            xmlChildren = xmlThisNode.SelectNodes("DiscriminatorImpl");
            foreach (System.Xml.XmlNode xmlChild in xmlChildren)
                XmlDiscriminatorToEco(xmlChild, ecoClassList, ecoAlias);
        }

        /// <summary>
        /// Builds one alias key and fills its three column lists from its KeyColumn,
        /// DiscriminatorColumn and ConstantColumn children, one converter per list.
        /// </summary>
        public void XmlAliasKeyToEco(System.Xml.XmlNode xmlThisNode, Eco.EcoClassList ecoClassList, Eco.EcoAlias ecoAlias)
        {
            Eco.EcoAliasKey ecoAliasKey;
            ecoAliasKey = new Eco.EcoAliasKey();
            if (xmlThisNode.Attributes["Name"] != null)
                ecoAliasKey.Name = xmlThisNode.Attributes["Name"].Value;
            if (xmlThisNode.Attributes["IsAutoInc"] != null)
                ecoAliasKey.IsAutoInc = Conversions.ToBoolean(xmlThisNode.Attributes["IsAutoInc"].Value);
            ecoAlias.EcoAliasKeys.Add(ecoAliasKey);
            System.Xml.XmlNodeList xmlChildren;
            xmlChildren = xmlThisNode.SelectNodes("KeyColumn");
            foreach (System.Xml.XmlNode xmlChild in xmlChildren)
                XmlAliasKeyKeyColumnToEco(xmlChild, ecoClassList, ecoAliasKey);
            xmlChildren = xmlThisNode.SelectNodes("DiscriminatorColumn");
            foreach (System.Xml.XmlNode xmlChild in xmlChildren)
                XmlAliasKeyDiscriminatorColumnToEco(xmlChild, ecoClassList, ecoAliasKey);
            xmlChildren = xmlThisNode.SelectNodes("ConstantColumn");
            foreach (System.Xml.XmlNode xmlChild in xmlChildren)
                XmlAliasKeyConstantColumnToEco(xmlChild, ecoClassList, ecoAliasKey);
        }

        /// <summary>
        /// Adds a named column to the key's KeyColumns list.
        /// </summary>
        public void XmlAliasKeyKeyColumnToEco(System.Xml.XmlNode xmlThisNode, Eco.EcoClassList ecoClassList, Eco.EcoAliasKey ecoAliasKey)
        {
            Eco.EcoColumn ecoColumn;
            ecoColumn = new Eco.EcoColumn();
            if (xmlThisNode.Attributes["Name"] != null)
                ecoColumn.Name = xmlThisNode.Attributes["Name"].Value;
            ecoAliasKey.KeyColumns.Add(ecoColumn);
        }

        /// <summary>
        /// Adds a named column to the key's DiscriminatorColumns list.
        /// </summary>
        public void XmlAliasKeyDiscriminatorColumnToEco(System.Xml.XmlNode xmlThisNode, Eco.EcoClassList ecoClassList, Eco.EcoAliasKey ecoAliasKey)
        {
            Eco.EcoColumn ecoColumn;
            ecoColumn = new Eco.EcoColumn();
            if (xmlThisNode.Attributes["Name"] != null)
                ecoColumn.Name = xmlThisNode.Attributes["Name"].Value;
            ecoAliasKey.DiscriminatorColumns.Add(ecoColumn);
        }

        /// <summary>
        /// Constant columns are the only columns read with a Value as well as a Name. The value is
        /// kept as raw text.
        /// </summary>
        public void XmlAliasKeyConstantColumnToEco(System.Xml.XmlNode xmlThisNode, Eco.EcoClassList ecoClassList, Eco.EcoAliasKey ecoAliasKey)
        {
            Eco.EcoColumn ecoColumn;
            ecoColumn = new Eco.EcoColumn();
            if (xmlThisNode.Attributes["Name"] != null)
                ecoColumn.Name = xmlThisNode.Attributes["Name"].Value;
            if (xmlThisNode.Attributes["Value"] != null)
                ecoColumn.Value = xmlThisNode.Attributes["Value"].Value;
            ecoAliasKey.ConstantColumns.Add(ecoColumn);
        }

        /// <summary>
        /// Records the discriminator's Name and the Column that holds it, and attaches it to the
        /// alias rather than to the class.
        /// </summary>
        public void XmlDiscriminatorToEco(System.Xml.XmlNode xmlThisNode, Eco.EcoClassList ecoClassList, Eco.EcoAlias ecoAlias)
        {
            Eco.EcoDiscriminator ecoDiscriminator;
            ecoDiscriminator = new Eco.EcoDiscriminator();
            if (xmlThisNode.Attributes["Name"] != null)
                ecoDiscriminator.Name = xmlThisNode.Attributes["Name"].Value;
            if (xmlThisNode.Attributes["Column"] != null)
                ecoDiscriminator.Column = xmlThisNode.Attributes["Column"].Value;
            ecoAlias.EcoDiscriminators.Add(ecoDiscriminator);
        }

        /// <summary>
        /// A DiscriminatorDef element becomes a type discriminator on the class, keeping its Name
        /// and Signature.
        /// </summary>
        public void XmlTypeDiscriminatorToEco(System.Xml.XmlNode xmlThisNode, Eco.EcoClassList ecoClassList, Eco.EcoClass ecoClass)
        {
            Eco.EcoTypeDiscriminator ecoTypeDiscriminator;
            ecoTypeDiscriminator = new Eco.EcoTypeDiscriminator();
            if (xmlThisNode.Attributes["Name"] != null)
                ecoTypeDiscriminator.Name = xmlThisNode.Attributes["Name"].Value;
            if (xmlThisNode.Attributes["Signature"] != null)
                ecoTypeDiscriminator.Signature = xmlThisNode.Attributes["Signature"].Value;
            ecoClass.EcoTypeDiscriminators.Add(ecoTypeDiscriminator);
        }

        /// <summary>
        /// The Name of a DiscriminatorValue element is stored as DiscriminatorName. This links the
        /// condition to a discriminator by name only, and no lookup here checks that such a
        /// discriminator exists.
        /// </summary>
        public void XmlTypeConditionToEco(System.Xml.XmlNode xmlThisNode, Eco.EcoClassList ecoClassList, Eco.EcoClass ecoClass)
        {
            Eco.EcoTypeCondition ecoTypeCondition;
            ecoTypeCondition = new Eco.EcoTypeCondition();
            if (xmlThisNode.Attributes["Name"] != null)
                ecoTypeCondition.DiscriminatorName = xmlThisNode.Attributes["Name"].Value;
            if (xmlThisNode.Attributes["IsFinal"] != null)
                ecoTypeCondition.IsFinal = Conversions.ToBoolean(xmlThisNode.Attributes["IsFinal"].Value);
            if (xmlThisNode.Attributes["Value"] != null)
                ecoTypeCondition.Value = xmlThisNode.Attributes["Value"].Value;
            ecoClass.EcoTypeConditions.Add(ecoTypeCondition);
        }

        /// <summary>
        /// Copies the key definition onto a new EcoKey. IsId follows the same boolean conversion
        /// rules as the other flags, and KeyMapper is kept as text.
        /// </summary>
        public void XmlKeyToEco(System.Xml.XmlNode xmlThisNode, Eco.EcoClassList ecoClassList, Eco.EcoClass ecoClass)
        {
            Eco.EcoKey ecoKey;
            ecoKey = new Eco.EcoKey();
            if (xmlThisNode.Attributes["Name"] != null)
                ecoKey.Name = xmlThisNode.Attributes["Name"].Value;
            if (xmlThisNode.Attributes["Signature"] != null)
                ecoKey.Signature = xmlThisNode.Attributes["Signature"].Value;
            if (xmlThisNode.Attributes["IsId"] != null)
                ecoKey.IsId = Conversions.ToBoolean(xmlThisNode.Attributes["IsId"].Value);
            if (xmlThisNode.Attributes["KeyMapper"] != null)
                ecoKey.KeyMapper = xmlThisNode.Attributes["KeyMapper"].Value;
            ecoClass.EcoKeys.Add(ecoKey);
        }

        /// <summary>
        /// Converts an AttributeDef element into an EcoAttribute, including the column list parsed
        /// from its Columns attribute.
        /// </summary>
        public void XmlAttributeToEco(System.Xml.XmlNode xmlThisNode, Eco.EcoClassList ecoClassList, Eco.EcoClass ecoClass)
        {
            string[] ss;
            string s;
            string col;
            Eco.EcoAttribute ecoAttribute;
            // col starts empty so that a missing Columns attribute falls through the length check
            // below and produces no columns.
            col = "";
            ecoAttribute = new Eco.EcoAttribute();
            if (xmlThisNode.Attributes["Name"] != null)
                ecoAttribute.Name = xmlThisNode.Attributes["Name"].Value;
            if (xmlThisNode.Attributes["Alias"] != null)
                ecoAttribute.AliasName = xmlThisNode.Attributes["Alias"].Value;
            if (xmlThisNode.Attributes["AllowNULL"] != null)
                ecoAttribute.AllowNULL = Conversions.ToBoolean(xmlThisNode.Attributes["AllowNULL"].Value);
            if (xmlThisNode.Attributes["AttributeMapper"] != null)
                ecoAttribute.AttributeMapper = xmlThisNode.Attributes["AttributeMapper"].Value;
            // Length is stored as the raw attribute string and is not parsed as a number.
            if (xmlThisNode.Attributes["Length"] != null)
                ecoAttribute.Length = xmlThisNode.Attributes["Length"].Value;
            if (xmlThisNode.Attributes["Columns"] != null)
                col = xmlThisNode.Attributes["Columns"].Value;
            // Columns holds a comma-separated list. Each piece is trimmed, and pieces that are
            // empty after trimming are skipped. For example, "ID, Name,,Code " yields three
            // columns: ID, Name and Code.
            if (Strings.Len(col) > 0)
            {
                // A limit of -1 returns every piece, and CompareMethod.Binary matches the comma
                // exactly.
                ss = Strings.Split(col, ",", -1, CompareMethod.Binary);
                foreach (string part in ss)
                {
                    s = part;
                    s = Strings.Trim(s);
                    if (Strings.Len(s) > 0)
                    {
                        Eco.EcoColumn ecoColumn;
                        ecoColumn = new Eco.EcoColumn();
                        ecoColumn.Name = s;
                        ecoAttribute.Columns.Add(ecoColumn);
                    }
                }
            }
            // The attribute is attached to the class only after its columns are filled, unlike the
            // classes, aliases and keys above, which are attached before their children are read.
            ecoClass.EcoAttributes.Add(ecoAttribute);
        }

        /// <summary>
        /// Converts a SingleLinkDef element into an EcoSingleLink. Its Columns attribute is parsed
        /// the same way as in XmlAttributeToEco.
        /// </summary>
        public void XmlSingleLinkToEco(System.Xml.XmlNode xmlThisNode, Eco.EcoClassList ecoClassList, Eco.EcoClass ecoClass)
        {
            string[] ss;
            string s;
            string col;
            Eco.EcoSingleLink ecoSingleLink;
            col = "";
            Eco.EcoColumn ecoColumn;
            ecoSingleLink = new Eco.EcoSingleLink();
            if (xmlThisNode.Attributes["Name"] != null)
                ecoSingleLink.Name = xmlThisNode.Attributes["Name"].Value;
            if (xmlThisNode.Attributes["Alias"] != null)
                ecoSingleLink.AliasName = xmlThisNode.Attributes["Alias"].Value;
            // Key is stored as text. It is not resolved to one of the class's EcoKey objects here.
            if (xmlThisNode.Attributes["Key"] != null)
                ecoSingleLink.Key = xmlThisNode.Attributes["Key"].Value;
            if (xmlThisNode.Attributes["IsConstrained"] != null)
                ecoSingleLink.IsConstrained = Conversions.ToBoolean(xmlThisNode.Attributes["IsConstrained"].Value);
            if (xmlThisNode.Attributes["Columns"] != null)
                col = xmlThisNode.Attributes["Columns"].Value;
            // This uses the same comma-split, trim and skip-empty rule as for attributes, so "A,
            // B" gives columns A and B, and an empty or missing value gives none.
            if (Strings.Len(col) > 0)
            {
                ss = Strings.Split(col, ",", -1, CompareMethod.Binary);
                foreach (string part in ss)
                {
                    s = part;
                    s = Strings.Trim(s);
                    if (Strings.Len(s) > 0)
                    {
                        ecoColumn = new Eco.EcoColumn();
                        ecoColumn.Name = s;
                        ecoSingleLink.Columns.Add(ecoColumn);
                    }
                }
            }
            // The link is attached to the class only after all of its columns have been added.
            ecoClass.EcoSingleLinks.Add(ecoSingleLink);
        }
    }

}
