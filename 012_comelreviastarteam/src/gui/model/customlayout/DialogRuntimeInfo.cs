/*
 * Loads a property dialog definition from XML, either from a file or from a minimal document built
 * around an item type string. It keeps three results: the parsed document, the item-type attribute
 * and the parsed form layout. Each public constructor resets the fields and then goes through
 * loadSource. loadSource checks the root element name, requires the item-type attribute and parses
 * at most one form child into a FORM ElementInfo. Structural errors surface as
 * java.lang.RuntimeException, and the string constructor also wraps XML and I/O errors that way.
 * setLayoutInfo accepts only a FORM element or null.
 */
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

using com.elrevia.starteam.xml;
using com.elrevia.starteam.gui.util;

namespace com.elrevia.starteam.gui.model.customlayout
{
	public class DialogRuntimeInfo
	{
		
		private const string EMPTY = "";
		
		private const string ITEM_TYPE = "item-type";
		
		private const string INTERNAL_FORMAT = "internal error: {0}";
		
		private const string ROOT_ELEMENT_FORMAT = "root element must be: <{0}>";
		
		private const string ITEM_TYPE_REQUIRED = "item-type attribute is required";
		
		private const string MULTIPLE_FORM_ELEMENTS = "Document has more than one <form> element";
		
		private const string MUST_BE_FORM = "layout info must be a FORM";

        public string m_itemType;
		
		public ElementInfo m_form;
		
		public XMLDocument m_ruleDoc;

		private DialogRuntimeInfo()
		{
			m_itemType = "";
			m_form = null;
			m_ruleDoc = null;
		}
		
		public DialogRuntimeInfo(java.io.File file) 
		{
			m_itemType = "";
			m_form = null;
			m_ruleDoc = null;
			load(file);
		}
		
		public DialogRuntimeInfo(string type)
		{
			m_itemType = "";
			m_form = null;
			m_ruleDoc = null;
			// The type string is joined straight into the attribute value, so a type holding a
			// quote or angle bracket changes the markup that gets parsed.
			string xmlText = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + "<propertyDialog version=\"1.0\" item-type=\"" + type + "\"/>";
			try
			{
				// The text is encoded as UTF-8 bytes, matching the encoding it declares, so the
				// parser reads it the same way it reads a file.
				loadSource(new java.io.ByteArrayInputStream(com.ms.vjsharp.lang.StringImpl.getBytes(xmlText, EncodingSupport.getUTF8())));
			}
			catch (com.elrevia.starteam.xml.XMLException ex)
			{
				throw new java.lang.RuntimeException(java.text.MessageFormat.format(DialogRuntimeInfo.INTERNAL_FORMAT, new object[] { ex.ToString() }));
			}
			catch (java.io.IOException ex2)
			{
				throw new java.lang.RuntimeException(java.text.MessageFormat.format(DialogRuntimeInfo.INTERNAL_FORMAT, new object[] { ex2.ToString() }));
			}
		}
		
	/// <summary>
	/// Reads through a buffered file stream and closes it in finally, even when parsing throws;
	/// errors from opening or parsing reach the caller.
	/// </summary>
	public virtual void load(java.io.File file)
		{
			java.io.BufferedInputStream bufferedInputStream = null;
			try
			{
				bufferedInputStream = new java.io.BufferedInputStream(new java.io.FileInputStream(file));
				loadSource(bufferedInputStream);
			}
			finally
			{
				if (bufferedInputStream != null) 
					bufferedInputStream.close();
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/elrevia/starteam/xml/XMLException;java/io/IOException;")]
		private void loadSource(java.io.InputStream src)
		{
			m_ruleDoc = XMLDocument.build(src);
			// Clearing the old form lets a reload into the same instance start fresh, and it makes
			// the duplicate check below count only this document.
			m_form = null;
			com.elrevia.starteam.xml.XMLElement rootElement = m_ruleDoc.getRootElement();
			XMLElement root = rootElement;
			if (!com.ms.vjsharp.lang.StringImpl.equals(rootElement.getName(), (object)"propertyDialog"))
			{
				throw new java.lang.RuntimeException(java.text.MessageFormat.format(ROOT_ELEMENT_FORMAT, new object[] { "propertyDialog" }));
			}
			if (root.getAttributeValue(ITEM_TYPE) == null)
			{
				throw new java.lang.RuntimeException(ITEM_TYPE_REQUIRED);
			}
			m_itemType = root.getAttributeValue(ITEM_TYPE);
			com.elrevia.starteam.xml.XMLElement[] children = rootElement.getChildren();
			// With no children m_form stays null, so getLayoutInfo returns null for a dialog that
			// has no form.
			if (children == null) return;
			int count = children.Length;
			for (int i = 0; i < count; i++)
			{
				XMLElement child = children[i];
				string name = child.getName();
				// Children with other names are skipped. A second form throws only after the first
				// one has been parsed and stored.
				if (com.ms.vjsharp.lang.StringImpl.equals(name, (object)"form"))
				{
					if (m_form != null)
					{
						throw new java.lang.RuntimeException(MULTIPLE_FORM_ELEMENTS);
					}
					m_form = new ElementInfo(ElementInfo.ElementType.FORM);
					m_form.parse(child);
				}
			}
		}
		
		public virtual ElementInfo getLayoutInfo()
		{
			return m_form;
		}
		
		public virtual void setLayoutInfo(ElementInfo info)
		{
			// A null argument is accepted and clears the layout.
			if (info != null && info.getType() != ElementInfo.ElementType.FORM)
			{
				throw new java.lang.RuntimeException(MUST_BE_FORM);
			}
			m_form = info;
		}
		
		public virtual string getItemType()
		{
			return m_itemType;
		}
		
		public virtual void setItemType(string type)
		{
			m_itemType = type;
		}

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
			return base.MemberwiseClone();
		}

		public override string ToString()
			=> com.ms.vjsharp.lang.ObjectImpl.jloToString((object)this);
	}
}
