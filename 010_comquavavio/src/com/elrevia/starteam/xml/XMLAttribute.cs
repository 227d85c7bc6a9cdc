#region

#region Imports
using com.quavavio.util;
#endregion

#endregion

namespace com.elrevia.starteam.xml
{
	/// <summary> Hides implementation-specific XML "attribute" functionality.</summary>

	//SEE: http://www.w3.org/TR/REC-xml/#sec-attributes
	//SEE: http://www.domprogrammersguide.com/Chapters/Core-ElementAttributes/Elementattributes.asp
	// 
	// <element_name attribute_name="attribute_value">
	//     <sub_element />
    //    </element_name>

	public class XMLAttribute
	{
		/// <summary> Returns the parent element of this attribute, if the attribute is connected to a parent element.
	    /// 
		/// </summary>
		/// <returns> null: The attribute hasn't been added to a parent element.
		/// </returns>
		public virtual XMLElement getParent()
		{
			return m_parent;
		}

		/// <summary> Returns the unqualified name of this element (without any namespace prefix).</summary>
		public virtual System.String getName()
		{
			return m_name;
		}

		/// <summary> Returns the qualified name of this element (including its namespace prefix).</summary>
		/// <seealso cref="com.elrevia.starteam.xml.XMLDocument">
		/// </seealso>
		/// <seealso cref="com.elrevia.starteam.xml.XMLElement">
		/// </seealso>
		public virtual System.String getQualifiedName()
		{
			return m_fullname;
		}

		/// <summary> Returns the value of this attribute.</summary>
		public virtual System.String getValue()
		{
			return m_value;
		}

		[com.ms.vjsharp.cor.JavaFlags(26)]	// : private final
		private static System.String NS;
		
		/// <summary>
		/// Parent, name and value must all be non-null. An attribute therefore always has a parent,
		/// even though getParent's doc allows null.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		internal XMLAttribute(XMLElement parent, System.String name, System.String value)
		{
			this.initFields();
			if (parent == null)
			{
				Assert.nullArgument("XMLElement");
			}
			if (name == null)
			{
				Assert.nullArgument("String", "name");
			}
			if (value == null)
			{
				Assert.nullArgument("String", "value");
			}

			m_parent = parent;
			m_fullname = name;
			m_name = m_fullname;
			m_value = value;
			// Keeps only the text after the last ':' as the local name. For example "xs:type"
			// gives the name "type", while the qualified name stays "xs:type". A name without a
			// ':' is used unchanged.
			int i = com.ms.vjsharp.lang.StringImpl.lastIndexOf(m_name, ":");
			if (i >= 0)
			{
				m_name = com.ms.vjsharp.lang.StringImpl.substring(m_name, i + 1);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(32770)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private void  initFields()
		{
			m_parent = null;
			m_fullname = null;
			m_name = null;
			m_value = null;
		}
		
		private XMLElement m_parent = null;
		private System.String m_fullname = null;
		private System.String m_name = null;
		private System.String m_value = null;
	}
}
