/*
 * Models one element of a dialog layout as a tree node: a fixed type, a table of attribute values
 * keyed by attribute descriptor, and an ordered list of child nodes. Types and descriptors are
 * static instances compared by reference, so lookups must reuse those fields. parse works
 * top-down. It reads the attributes that AttributeDictionary lists for this type, gives subclasses
 * the parseSpecial hook, then creates and parses a child for each XML child whose name matches an
 * allowed child type. setAttribute and setChildElements check the same dictionary before they
 * change state.
 */
using System;
using com.ms.vjsharp.lang;

using com.elrevia.starteam.xml;
using java.util;

namespace com.elrevia.starteam.gui.model.customlayout
{	
	public class ElementInfo
	{
		/// <summary>
		/// Filled by setAttribute with the attribute name and this element's type name.
		/// </summary>
		private const string INVALID_ATTRIBUTE_FORMAT = "invalid attribute: {0} for element: <{1}>";
		
		private const string MISSING_ATTRIBUTS_FORMAT = "Missing attributes in element <{0}>";
		
		/// <summary>
		/// Filled by getAttribString with the XML element name and the missing attribute name.
		/// </summary>
		private const string MISSING_REQUIRED_FORMAT = "Element <{0}>: Missing required attribute: {1}";
		
		/// <summary>
		/// A closed set of element kinds: the constructor is private, so only the static instances
		/// below exist. Each name is the XML element name that parseChildElements matches against
		/// child names.
		/// </summary>
		public sealed class ElementType
		{
			public string m_typeName=null;
			
			private ElementType(string typeName)
			{
				m_typeName = com.ms.vjsharp.lang.StringImpl.createString(typeName);
			}
			
			public override string ToString()
			{
				return m_typeName;
			}
			
			public string getName()
			{
				return m_typeName;
			}
			
			/// <summary>
			/// Identity comparison. GetHashCode is not overridden either, so hashing also goes by
			/// reference.
			/// </summary>
			public override bool Equals(object o)
			{
				return (o == this);
			}

			public object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
				return base.MemberwiseClone();
			}
			
			public static readonly ElementType FORM;
			
			public static readonly ElementType PROPERTYSHEET;
			
			public static readonly ElementType PROPERTYPAGE;
			
			public static readonly ElementType CHECKBOX;
			
			public static readonly ElementType CONTROLGROUP;
			
			public static readonly ElementType DATETIME;
			
			public static readonly ElementType DROPLIST;
			
			public static readonly ElementType EDIT;
			
			public static readonly ElementType IMAGE;
			
			public static readonly ElementType LABEL;
			
			public static readonly ElementType LISTBOX;
			
			public static readonly ElementType RADIO;
			
			public static readonly ElementType RADIOSET;
			
			public static readonly ElementType STATIC;
			
			public static readonly ElementType BROWSEFILEBUTTON;
			
			public static readonly ElementType BROWSEFOLDERBUTTON;
			
			public static readonly ElementType RUNCOMMANDBUTTON;
			
			public static readonly ElementType APPROVALTASKS;
			
			public static readonly ElementType ATTACHMENTS;
			
			public static readonly ElementType EOLSETTINGS;
			
			public static readonly ElementType ITEMHISTORY;
			
			public static readonly ElementType ITEMLABELS;
			
			public static readonly ElementType ITEMLINKS;
			
			public static readonly ElementType ITEMREFERENCES;
			
			public static readonly ElementType PATHSETTINGS;
			
			public static readonly ElementType PROPERTYLIST;
			
			public static readonly ElementType TASKDEPENDENCIES;
			
			public static readonly ElementType TASKTIME;
			
			public static readonly ElementType TASKWORK;
			
			public static readonly ElementType TOBEREVIEWED;
			
			public static readonly ElementType USERLIST;

			static ElementType()
			{
                // Each string must match an XML child name exactly, including case, because
                // parseChildElements compares them with a case-sensitive equals.
                FORM = new ElementType("form");
                PROPERTYSHEET = new ElementType("propertysheet");
                PROPERTYPAGE = new ElementType("propertypage");
                CHECKBOX = new ElementType("checkbox");
                CONTROLGROUP = new ElementType("controlgroup");
                DATETIME = new ElementType("datetime");
                DROPLIST = new ElementType("droplist");
                EDIT = new ElementType("edit");
                IMAGE = new ElementType("image");
                LABEL = new ElementType("label");
                LISTBOX = new ElementType("listbox");
                RADIO = new ElementType("radio");
                RADIOSET = new ElementType("radioset");
                STATIC = new ElementType("static");
                BROWSEFILEBUTTON = new ElementType("browsefilebutton");
                BROWSEFOLDERBUTTON = new ElementType("browsefolderbutton");
                RUNCOMMANDBUTTON = new ElementType("runcommandbutton");
                APPROVALTASKS = new ElementType("approvaltasks");
                ATTACHMENTS = new ElementType("attachments");
                EOLSETTINGS = new ElementType("eolsettings");
                ITEMHISTORY = new ElementType("itemhistory");
                ITEMLABELS = new ElementType("itemlabels");
                ITEMLINKS = new ElementType("itemlinks");
                ITEMREFERENCES = new ElementType("itemreferences");
                PATHSETTINGS = new ElementType("pathsettings");
                PROPERTYLIST = new ElementType("propertylist");
                TASKDEPENDENCIES = new ElementType("taskdependencies");
                TASKTIME = new ElementType("tasktime");
                TASKWORK = new ElementType("taskwork");
                // The XML name differs from the field name, so documents must use this exact
                // spelling for the element to be recognized.
                TOBEREVIEWED = new ElementType("votetabletobereviewed");
                USERLIST = new ElementType("userlist");
			}
		}

        /// <summary> Defines the names and the type of object that each attribute in the propertydialog element
        /// stores. The constant objects should be used in most places where attribute names are needed.
        /// Some attributes are only valid for certain elements, see
        /// AttributeDictionary for <b>valid</b> element,attribute combinations.
        /// </summary>
        /// <seealso cref="AttributeDictionary">
        /// for valid element,attribute combinations
        /// </seealso>
        /// <seealso cref="ElementInfo">
        /// </seealso>
        [com.ms.vjsharp.cor.JavaFlags(1065)]
        public abstract class ElementAttribute
		{
			/// <summary>
			/// The XML attribute name this descriptor reads; ToString and getName both return it,
			/// and it appears in error messages.
			/// </summary>
			public string m_attribName=null;

            public static readonly ElementAttribute AUTO_MOVE;
            public static readonly ElementAttribute AUTO_SIZE;
            public static readonly ElementAttribute ACCESSKEY;
            public static readonly ElementAttribute BORDER;
            public static readonly ElementAttribute CAPTION;
            public static readonly ElementAttribute CHECKED;
            public static readonly ElementAttribute COLUMNS;
            public static readonly ElementAttribute CONTROL;
            public static readonly ElementAttribute H_ALIGN;
            public static readonly ElementAttribute HEIGHT;
            public static readonly ElementAttribute HEIGHTEX;
            public static readonly ElementAttribute LEFT;
            public static readonly ElementAttribute LENGTHPROPERTY;
            public static readonly ElementAttribute MULTI_LINE;
            public static readonly ElementAttribute NAME;
            public static readonly ElementAttribute POSITION;
            public static readonly ElementAttribute PROPERTY;
            public static readonly ElementAttribute ROWS;
            public static readonly ElementAttribute SIZABLE;
            public static readonly ElementAttribute SORT;
            public static readonly ElementAttribute TABINDEX;
            public static readonly ElementAttribute TEXT_ALIGN;
            public static readonly ElementAttribute TOOLTIP;
            public static readonly ElementAttribute TOP;
            public static readonly ElementAttribute UNCHECKED;
            public static readonly ElementAttribute VALUE;
            public static readonly ElementAttribute V_ALIGN;
            public static readonly ElementAttribute WIDTH;
            public static readonly ElementAttribute CONTENT_TYPE;
            public static readonly ElementAttribute PROPERTYLIST;
            public static readonly ElementAttribute IMAGEDATA;

            /// <summary>
            /// Each name is the XML attribute it is read from (LayoutSyntax); the word lists hold
            /// the values ElementInfoConverter knows for them.
            /// </summary>
            static ElementAttribute()
            {
                // EnumAttribute lowercases these lists when it is built, so the values in a
                // document match whatever their case.
                AUTO_MOVE = new EnumAttribute(LayoutSyntax.DLGXML_ATTR_AutoMove, new string[] { "none", LayoutSyntax.DLGXML_ATTR_VAL_AutoMoveHorz, LayoutSyntax.DLGXML_ATTR_VAL_AutoMoveVert, LayoutSyntax.DLGXML_ATTR_VAL_AutoMoveBoth });
                AUTO_SIZE = new EnumAttribute(LayoutSyntax.DLGXML_ATTR_AutoSize, new string[] { "none", LayoutSyntax.DLGXML_ATTR_VAL_AutoSizeHorz, LayoutSyntax.DLGXML_ATTR_VAL_AutoSizeVert, LayoutSyntax.DLGXML_ATTR_VAL_AutoSizeBoth });
                ACCESSKEY = new TextAttribute(LayoutSyntax.DLGXML_ATTR_AccessKey);
                BORDER = new EnumAttribute("border", new string[] { "none", "solid", "etched" });
                CAPTION = new TextAttribute(LayoutSyntax.DLGXML_ATTR_Caption);
                CHECKED = new TextAttribute(LayoutSyntax.DLGXML_ATTR_Checkbox_CheckedValue);
                // Every number descriptor here is given 0 and int.MaxValue as its bounds.
                COLUMNS = new NumberAttribute("columns", 0, int.MaxValue);
                CONTROL = new TextAttribute(LayoutSyntax.DLGXML_ATTR_Label_Control);
                H_ALIGN = new EnumAttribute(LayoutSyntax.DLGXML_ATTR_HorzAlign, new string[] { LayoutSyntax.DLGXML_ATTR_VAL_HorzAlignLeft, LayoutSyntax.DLGXML_ATTR_VAL_HorzAlignCenter, LayoutSyntax.DLGXML_ATTR_VAL_HorzAlignRight });
                HEIGHT = new NumberAttribute(LayoutSyntax.DLGXML_ATTR_Height, 0, int.MaxValue);
                HEIGHTEX = new NumberAttribute(LayoutSyntax.DLGXML_ATTR_DropList_DroppedHeight, 0, int.MaxValue);
                LEFT = new NumberAttribute(LayoutSyntax.DLGXML_ATTR_Left, 0, int.MaxValue);
                LENGTHPROPERTY = new TextAttribute(LayoutSyntax.DLGXML_ATTR_UserList_CountProperty);
                MULTI_LINE = new EnumAttribute(LayoutSyntax.DLGXML_ATTR_MultiLine, new string[] { LayoutSyntax.DLGXML_ATTR_VAL_BoolTrue, LayoutSyntax.DLGXML_ATTR_VAL_BoolFalse });
                NAME = new TextAttribute(LayoutSyntax.DLGXML_ATTR_Name);
                POSITION = new EnumAttribute("position", new string[] { "above", "below", "left", "right", "top", "bottom" });
                PROPERTY = new TextAttribute(LayoutSyntax.DLGXML_ATTR_Property);
                ROWS = new NumberAttribute("rows", 0, int.MaxValue);
                SIZABLE = new EnumAttribute(LayoutSyntax.DLGXML_ATTR_Form_Sizable, new string[] { LayoutSyntax.DLGXML_ATTR_VAL_BoolTrue, LayoutSyntax.DLGXML_ATTR_VAL_BoolFalse });
                SORT = new EnumAttribute(LayoutSyntax.DLGXML_ATTR_Sort, new string[] { LayoutSyntax.DLGXML_ATTR_VAL_BoolTrue, LayoutSyntax.DLGXML_ATTR_VAL_BoolFalse });
                TABINDEX = new NumberAttribute(LayoutSyntax.DLGXML_ATTR_TabIndex, 0, int.MaxValue);
                TEXT_ALIGN = new EnumAttribute(LayoutSyntax.DLGXML_ATTR_TextAlign, new string[] { LayoutSyntax.DLGXML_ATTR_VAL_TextAlignLeft, LayoutSyntax.DLGXML_ATTR_VAL_TextAlignCenter, LayoutSyntax.DLGXML_ATTR_VAL_TextAlignRight });
                TOOLTIP = new TextAttribute(LayoutSyntax.DLGXML_ATTR_Help);
                TOP = new NumberAttribute(LayoutSyntax.DLGXML_ATTR_Top, 0, int.MaxValue);
                UNCHECKED = new TextAttribute(LayoutSyntax.DLGXML_ATTR_Checkbox_UncheckedValue);
                VALUE = new TextAttribute(LayoutSyntax.DLGXML_ATTR_RadioButton_Value);
                V_ALIGN = new EnumAttribute(LayoutSyntax.DLGXML_ATTR_VertAlign, new string[] { LayoutSyntax.DLGXML_ATTR_VAL_VertAlignTop, LayoutSyntax.DLGXML_ATTR_VAL_VertAlignMiddle, LayoutSyntax.DLGXML_ATTR_VAL_VertAlignBottom });
                WIDTH = new NumberAttribute(LayoutSyntax.DLGXML_ATTR_Width, 0, int.MaxValue);
                CONTENT_TYPE = new TextAttribute("content-type");
                // These two use dedicated descriptor classes rather than the text, number or enum
                // kinds.
                PROPERTYLIST = new PropertyListAttribute("propertyList");
                IMAGEDATA = new ImageDataAttribute(LayoutSyntax.DLGXML_ATTR_Image_ImageData);
            }

            /// <summary>
            /// parseAtrributes skips any descriptor that returns false, so the base parse never
            /// reads such a value from the XML attribute.
            /// </summary>
            [com.ms.vjsharp.cor.JavaFlags(1024)]
			public abstract  bool storeAsElementAttribute();
			
			/// <summary>
			/// Signals a bad value by throwing rather than by returning a flag; EnumAttribute
			/// throws RuntimeException for null, non-string or unlisted values.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(1024)]
			public abstract  void  validateValue(System.Object value);
			
			/// <summary>
			/// Turns raw attribute text into the stored object, and parseAtrributes puts whatever
			/// this returns into m_Attributes.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(1024)]
			public abstract  System.Object  parse(String value);
			
			/// <summary>
			/// The reverse of parse: it turns a stored object back into attribute text.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(1024)]
			public abstract  String  serialize(System.Object value);
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public ElementAttribute(string attribName)
			{
				m_attribName = com.ms.vjsharp.lang.StringImpl.createString(attribName);
			}
			
			public override string ToString()
			{
				return m_attribName;
			}
			
			public virtual string getName()
			{
				return m_attribName;
			}
			
			/// <summary>
			/// Reference equality, consistent with the single static instance for each attribute.
			/// </summary>
			public override bool Equals(object o)
			{
				return (o == this);
			}
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags(4227076)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone((object) this);
				return base.MemberwiseClone();
			}
		}

        /// <summary>
        /// Set once by the constructor; it decides which attributes and child types the dictionary
        /// allows.
        /// </summary>
        public ElementType m_type = null;
		
		/// <summary>
		/// A java.util.Hashtable whose keys are ElementAttribute instances and whose values are the
		/// results of parse or the values given to setAttribute.
		/// </summary>
		public Hashtable m_Attributes;
		
		/// <summary>
		/// Child ElementInfo objects, kept in the order they were added.
		/// </summary>
		public Vector m_ChildElements;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public ElementInfo(ElementType type)
		{
            this.m_type = null;
			m_Attributes = new Hashtable();
			m_ChildElements = new Vector();
			m_type = type;
		}
		
		/// <summary>
		/// PROPERTYLIST and IMAGE get subclass instances, and every other type gets a plain
		/// ElementInfo. parseChildElements builds each child through this method.
		/// </summary>
		public static ElementInfo create(ElementType type)
		{
			if (type == ElementType.PROPERTYLIST)
				return new PropertyListControl(type);
			
			if (type == ElementType.IMAGE)
				return new ImageControl(type);

            return new ElementInfo(type);
		}
		
		
		public virtual ElementType getType()
		{
			return m_type;
		}
		
		/// <summary>
		/// Returns null when the attribute was never stored, which includes attributes that do not
		/// apply to this type.
		/// </summary>
		public virtual System.Object getAttribute(ElementAttribute attrib)
		{
			return m_Attributes.get(attrib);
		}
		
		/// <summary>
		/// java.util.Hashtable rejects null values, so passing null throws instead of removing the
		/// attribute.
		/// </summary>
		public virtual void  setAttribute(ElementAttribute attrib, System.Object value)
		{
			// Only the pairing of this type with the attribute is checked here; the value is
			// stored without a validateValue call.
			if (AttributeDictionary.validateAttributeByType(m_type, attrib))
				m_Attributes.put(attrib, value);
			else
                throw new java.lang.RuntimeException(java.text.MessageFormat.format(INVALID_ATTRIBUTE_FORMAT, new object[] { attrib.getName(), getType().getName() }));
		}
		
		/// <summary>
		/// Returns null, not an empty array, when there are no children. Otherwise it returns a new
		/// array, so resizing or reordering it leaves the node alone, although the ElementInfo
		/// objects inside are shared.
		/// </summary>
		public virtual ElementInfo[] getChildElements()
		{
			if (m_ChildElements.size() == 0)
				return null;

			ElementInfo[] arr = new ElementInfo[m_ChildElements.size()];
			for (int i = 0; (i < m_ChildElements.size()); i++)
				arr[i] = (ElementInfo) (m_ChildElements.elementAt(i));
			return arr;
		}
		
		/// <summary>
		/// An invalid array leaves the current children untouched, with no error. A null or empty
		/// array clears them.
		/// </summary>
		public virtual void  setChildElements(ElementInfo[] elements)
		{
			if (!validateChildElements(elements))
				return;
			
			// The list is cleared only after validation has passed, so a rejected array never
			// empties it.
			m_ChildElements.removeAllElements();
			if (elements == null || elements.Length == 0)
				return ;
			for (int i = 0; i < elements.Length; i++)
				m_ChildElements.addElement(elements[i]);
		}
		
		/// <summary>
		/// Returns true for null or empty input. Otherwise every element's type must appear among
		/// the dictionary's child types for this node's type, and one mismatch makes the whole
		/// array invalid.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual bool validateChildElements(ElementInfo[] elements)
		{
			ElementType[] validTypes = AttributeDictionary.getChildTypes(m_type);
			if (elements == null || elements.Length == 0)
				return true;
			// A type with no allowed child types rejects any non-empty array.
			if (validTypes.Length == 0)
				return false;
			for (int i = 0; i < elements.Length; i++)
			{
				ElementType type = elements[i].getType();
				// If j reaches validTypes.Length, the inner scan found no match for this element's
				// type.
				int j = 0;
				for (; j < validTypes.Length; j++)
					if (type == validTypes[j])
						break;
				if (j == validTypes.Length)
					return false;
			}
			return true;
		}
		
		/// <summary>
		/// Attributes come first, then the subclass hook, then the children, so parseSpecial can
		/// already read the attributes stored for this node.
		/// </summary>
		public virtual void  parse(XMLElement node)
		{
			parseAtrributes(node);
			parseSpecial(node);
			parseChildElements(node);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  parseAtrributes(XMLElement node)
		{
			
			// Only attributes listed for this type are read; other XML attributes are ignored, not
			// rejected. A missing required attribute throws in getAttribString. A missing optional
			// one returns null and nothing is stored, so getAttribute later yields null.
			foreach (ElementAttributeInfo info in AttributeDictionary.getAttribInfo(m_type))
			{
				ElementAttribute attrib = info.getAttrib();
				if (attrib.storeAsElementAttribute() == false)
					continue;
				string name = attrib.getName();

				string attribString = getAttribString(node, attrib.getName(), info.isRequired());
				if (attribString != null)
				{
					// parse can throw here, for example EnumAttribute on an unlisted word, and
					// that aborts parsing of this element and its whole tree.
					System.Object value = attrib.parse(attribString);
					
					m_Attributes.put(attrib, value);
				}
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  parseSpecial(XMLElement rootNode)
		{
			// override and store the value in the hashtable with a call to m_Attributes.put(..);
		}
		
		/// <summary>
		/// Returns the raw attribute text, or null when it is absent and not required. A required
		/// attribute that is absent throws, naming the XML element and the attribute.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual string getAttribString(XMLElement node, string name, bool required)
		{
			string value = node.getAttributeValue(name);
			if (required && value == null)
                throw new java.lang.RuntimeException(java.text.MessageFormat.format(MISSING_REQUIRED_FORMAT, new object[] { node.getName(), name }));
			return value;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  parseChildElements(XMLElement rootNode)
		{
			// A type with no allowed child types ignores all of its XML children.
			ElementType[] types = AttributeDictionary.getChildTypes(m_type);
			if (types.Length == 0)
				return;

			com.elrevia.starteam.xml.XMLElement[] children = rootNode.getChildren();
			if (children == null)
				return;
			int count = children.Length;
			for (int i = 0; i < count; i++)
			{
                XMLElement child = children[i];
				string name = child.getName();
				// A child whose name matches no allowed type is skipped without an error. The
				// first match builds a node through create, parses it recursively, appends it and
				// stops the scan.
				for (int j = 0; j < types.Length; j++)
					if (com.ms.vjsharp.lang.StringImpl.equals(name, types[j].ToString()))
					{
						ElementInfo info = create(types[j]);
						info.parse(child);
						// Children are appended without clearing the list first, so calling parse
						// twice on one instance keeps the children from both calls.
						m_ChildElements.addElement(info);
						break;
					}
			}
		}
		
		public virtual void  serialize(XMLElement parentNode)
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  serializeAttributes(XMLElement thisNode)
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  serializeSpecial(XMLElement thisNode)
		{
			
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  serializeChildElements(XMLElement thisNode)
		{
		}

		/// <summary>
		/// base.MemberwiseClone makes a shallow copy, so the copy shares m_Attributes and
		/// m_ChildElements with the original.
		/// </summary>
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
			return base.MemberwiseClone();
		}

		public override string ToString()
			=> com.ms.vjsharp.lang.ObjectImpl.jloToString((object)this);
	}
}
