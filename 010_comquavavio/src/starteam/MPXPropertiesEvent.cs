/*
 * Holds the typed properties parsed from an event's XML and looks them up by ID or by name.
 * parseProperties walks the "Property" children, and parseProperty converts each child by its Type
 * attribute and appends a Prop to the list. Each lookup table is built from the list on the first
 * getValue call of its kind, so a property appended after that call is missing from that table.
 * setProperties takes over another event's list and both tables, so the two events then share the
 * same objects. The ID and name enumerations walk the list in parse order.
 */
using Xbml = com.elrevia.starteam.xml;
namespace com.quavavio.starteam
{
using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using Enumeration = java.util.Enumeration;
using Hashtable = java.util.Hashtable;
using Vector = java.util.Vector;

/// <summary>
/// Class MPXPropertiesEvent.
/// </summary>
[JavaFlags(1056)] 
public abstract class MPXPropertiesEvent : MPXEvent
{
	/// <summary>
	/// Parsed properties in document order; properties with duplicate IDs or names all stay in this
	/// list.
	/// </summary>
	[JavaFlags(0)] 
	internal Vector m_properties;

	/// <summary>
	/// Null until the first lookup by name.
	/// </summary>
	[JavaFlags(0)] 
	internal Hashtable m_byName;

	/// <summary>
	/// Null until the first lookup by ID.
	/// </summary>
	[JavaFlags(0)] 
	internal Hashtable m_byID;

	/// <summary>
	/// Initializes a new instance of the <see cref="MPXPropertiesEvent"/> class.
	/// </summary>
	/// <param name="msg">An arrray of signed bytes.</param>
	[JavaThrownExceptions("1;com/quavavio/starteam/MPXException;"), JavaFlags(0)] 
	internal MPXPropertiesEvent(sbyte[] msg) : base(msg)
	{
		// parseProperty appends to the empty list created here.
		initFields();
	}
	
	/// <summary>
	/// Gets the property IDs.
	/// </summary>
	public virtual Enumeration getPropertyIDs()
	{
		// Each call starts a fresh pass over the current list and maps each element to its ID.
		Enumeration vectorEnum = m_properties.elements();
		return new PropertyIDEnumeration(this, vectorEnum);
	}
	
	/// <summary>
	/// Gets the property names.
	/// </summary>
	public virtual Enumeration getPropertyNames()
	{
		Enumeration vectorEnum = m_properties.elements();
		return new PropertyNameEnumeration(this, vectorEnum);
	}
	
	/// <summary>
	/// Gets the value.
	/// </summary>
	/// <param name="propertyID">The property ID.</param>
	public virtual Object getValue(int propertyID)
	{
		// Boxes the int so the lookup uses the same Integer keys the table stores.
		return this.getValue(new java.lang.Integer(propertyID));
	}
	
	/// <summary>
	/// Gets the value.
	/// </summary>
	/// <param name="propertyID">The property ID.</param>
	public virtual Object getValue(java.lang.Integer propertyID)
	{
		// The table is built once from the list; when IDs repeat, the later property's value wins,
		// because Hashtable.put replaces the earlier entry.
		if (m_byID == null)
		{
			m_byID = new Hashtable();
			Enumeration e = m_properties.elements();
			while (e.hasMoreElements())
			{
				Prop p = (Prop) e.nextElement();
				m_byID.put(new java.lang.Integer(p.id), p.value);
			}
		}
		// Returns null when no property has this ID.
		return m_byID.get(propertyID);
	}
	
	/// <summary>
	/// Gets the value.
	/// </summary>
	/// <param name="strName">The property name.</param>
	public virtual Object getValue(String strName)
	{
		// Built once, like the ID table; for a repeated name the last parsed value is kept.
		if (m_byName == null)
		{
			m_byName = new Hashtable();
			Enumeration e = m_properties.elements();
			while (e.hasMoreElements())
			{
				Prop p = (Prop) e.nextElement();
				m_byName.put(p.name, p.value);
			}
		}
		return m_byName.get(strName);
	}
	
	/// <summary>
	/// Sets the properties.
	/// </summary>
	/// <param name="event">The event to pull properties from.</param>
	public virtual void setProperties(MPXPropertiesEvent @event)
	{
		// These are reference assignments, so both events share one list. If the other event's
		// tables are still null, this event's tables become null and are rebuilt from the shared
		// list on the next lookup.
		m_properties = @event.m_properties;
		m_byName = @event.m_byName;
		m_byID = @event.m_byID;
	}
	
	/// <summary>
	/// Parses the specified XML element.
	/// </summary>
	/// <param name="propertyElement">The property element to parse properties from.</param>
	[JavaThrownExceptions("1;com/quavavio/starteam/MPXException;"), JavaFlags(4)] 
	internal virtual protected  void  parseProperties(Xbml.XMLElement propertyElement)
	{
		// A null element leaves the list unchanged.
		if (propertyElement != null)
		{
			Xbml.XMLElement[] children = propertyElement.getChildren("Property");
			for (int i = 0, len = children.Length; i < len; i++)
			{
				parseProperty(children[i]);
			}
		}
	}
	
	/// <summary>
	/// Parses the specified XML element.
	/// </summary>
	/// <param name="elt">The property element to parse a property from.</param>
	[JavaFlags(4)] 
	[JavaThrownExceptions("1;com/quavavio/starteam/MPXException;")]
	internal virtual protected  void  parseProperty(Xbml.XMLElement elt)
	{
		String type = getRequiredStringAttribute(elt, "Type");
		
		String name = getRequiredStringAttribute(elt, "Name");
		
		int id = getRequiredIntAttribute(elt, "PropertyID");
		
		Object value_Renamed = null;
		
		// The Type attribute picks the reader; for example, Type="long" stores the result of
		// getIntegerValue and Type="stidlist" stores the result of getIDArrayValue.
		if (StringImpl.equals(type, "string"))
		{
			value_Renamed = getStringValue(elt);
		}
		else if (StringImpl.equals(type, "long"))
		{
			value_Renamed = getIntegerValue(elt);
		}
		else if (StringImpl.equals(type, "stbinary"))
		{
			value_Renamed = getBinaryValue(elt);
		}
		else if (StringImpl.equals(type, "sttime"))
		{
			value_Renamed = getOLEDateValue(elt);
		}
		else if (StringImpl.equals(type, "stfloat64"))
		{
			value_Renamed = getDoubleValue(elt);
		}
		else if (StringImpl.equals(type, "stidlist"))
		{
			value_Renamed = getIDArrayValue(elt);
		}
		else
		{
			// Any type not listed above goes to throwParseException, with the type text in the
			// message.
			throwParseException("MPXPropertiesEvent.parseProperty(), type=\"" + type + "\".");
		}
		
		// A property appended after a lookup table has been built is not in that table.
		m_properties.addElement(new Prop(this, id, name, value_Renamed));
	}
	
	[EditorBrowsableAttribute(EditorBrowsableState.Advanced), JavaFlags(32770)] 
	private void  initFields()
	{
		m_properties = new Vector();
		m_byName = null;
		m_byID = null;
	}
	
	/// <summary>
	/// One parsed property: its numeric ID, its name and its converted value.
	/// </summary>
	[JavaFlags(34), InnerAttribute()] 
	private class Prop
	{
		[JavaFlags(0)] 
		internal int id;

		[JavaFlags(0)] 
		internal String name;

		[JavaFlags(0)] 
		internal Object value;
		private MPXPropertiesEvent m_outer;

		[JavaFlags(0)] 
		internal Prop(MPXPropertiesEvent outer, int id, String name, Object value) : base()
		{
			m_outer = outer;

			ObjectImpl.getClass(outer);
			
			this.id = id;
			this.name = name;
			this.value = value;
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(32772)] 
		protected internal virtual Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(32769)] 
		public  override String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
	
	/// <summary>
	/// Yields each Prop's ID, boxed as an Integer, from the wrapped list enumeration.
	/// </summary>
	[JavaFlags(32), InnerAttribute(), JavaInterfaces("1;java/util/Enumeration;")] 
	internal class PropertyIDEnumeration : Enumeration
	{
		private MPXPropertiesEvent m_outer;

	    [JavaFlags(16)] 
	    internal Enumeration vectorEnum;

	    public virtual bool hasMoreElements()
	    {
	        return this.vectorEnum.hasMoreElements();
	    }

	    public virtual Object nextElement()
	    {
	        var p = (Prop) this.vectorEnum.nextElement();
	        return new java.lang.Integer(p.id);
	    }

	    public PropertyIDEnumeration(MPXPropertiesEvent outer, Enumeration elements) : base()
	    {
	        this.m_outer = outer;
		
	        ObjectImpl.getClass(outer);
			
	        this.vectorEnum = elements;
	    }
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(32772)] 
		protected internal virtual Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(32769)] 
		public  override String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
	
	/// <summary>
	/// Yields each Prop's name from the wrapped list enumeration.
	/// </summary>
	[JavaFlags(32), InnerAttribute(), JavaInterfaces("1;java/util/Enumeration;")] 
	internal class PropertyNameEnumeration : Enumeration
	{
		private MPXPropertiesEvent m_outer;

	    [JavaFlags(16)] 
	    internal Enumeration vectorEnum;

	    public virtual bool hasMoreElements()
	    {
	        return this.vectorEnum.hasMoreElements();
	    }

	    public virtual Object nextElement()
	    {
	        var p = (Prop) this.vectorEnum.nextElement();
	        return p.name;
	    }

	    public PropertyNameEnumeration(MPXPropertiesEvent outer, Enumeration elements) : base()
	    {
	        this.m_outer = outer;
		
	        ObjectImpl.getClass(outer);
			
	        this.vectorEnum = elements;
	    }
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(32772)] 
		protected internal virtual Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(32769)] 
		public  override String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
}
