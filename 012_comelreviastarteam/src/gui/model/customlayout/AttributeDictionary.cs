/*
 * Answers fixed questions about a custom layout: which element type or attribute a tag string
 * names, which element types may be nested inside which, and which attributes each element type
 * accepts and whether each one is required. The answers live in three shared static Hashtables.
 * These are filled once, through initDictionary, on the first call to getTypeByTag,
 * getAttribByTag, getAttribInfo or validateAttributeByType. That fill builds the type tag map,
 * then the attribute tag map, then one attribute table per type through loadAttribs, and only then
 * sets m_inited. getChildTypes reads none of this state and answers from fixed branches.
 */
namespace com.elrevia.starteam.gui.model.customlayout
{
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using java.util;

/// <summary>
/// Dictionary of the custom layout element types, the child types each
/// element may hold and the required and optional attributes of each type.
/// </summary>

[com.ms.vjsharp.cor.JavaFlags(32)]
public class AttributeDictionary
{
	/// <summary>
	/// Format for the exception getAttribInfo throws when a type has no attribute table; the type
	/// itself fills the {0} slot, so the message names the type.
	/// </summary>
	private const string BAD_ELEMENT_FORMAT = "Bad element type: {0}";
	/// <summary>
	/// Message for the same case in validateAttributeByType; unlike the format above, it does not
	/// include the type.
	/// </summary>
	private const string BAD_ELEMENT = "Bad element type";
	/// <summary>
	/// Filled by initAttribTagMap with 28 entries, one per attribute in its array. Each key is the
	/// attribute's ToString text, so a tag resolves only when it equals that text.
	/// </summary>
	static public java.util.Hashtable m_AttribsByTags = new java.util.Hashtable(); // key = tag value = ElementAttribute
	/// <summary>
	/// Filled by initTypeTagMap with 31 entries, one per registered type, each keyed by that type's
	/// ToString text.
	/// </summary>
	static public java.util.Hashtable m_TypesByTags = new java.util.Hashtable(); // key = tag value = ElementType
	/// <summary>
	/// Holds one inner table per type passed to loadAttribs, 31 in all. Each inner value carries
	/// the flag that loadAttribs set to true for a required attribute and false for an optional
	/// one.
	/// </summary>
	static public java.util.Hashtable m_AttribsByTypes = new java.util.Hashtable(); // key = ElementType value = Hashtable of ElementAttribute to ElementAttributeInfo
	/// <summary>
	/// Turns true only after initDictionary has filled all three tables. The lookup methods test it
	/// and build the tables on first use, so the tables stay empty until one of those methods has
	/// run once.
	/// </summary>
	static public bool m_inited = false;
	
	/// <summary>
	/// Returns the registered type whose ToString text equals tag. For text that matches no
	/// registered type it returns null, because Hashtable.get returns null for a missing key;
	/// callers must check for that rather than expect an exception.
	/// </summary>
	static public ElementInfo.ElementType getTypeByTag(string tag)
	{
		// With this lazy check callers need no setup call. The first lookup of any kind builds
		// every table, not just the one it reads.
		if (!AttributeDictionary.m_inited)
			AttributeDictionary.initDictionary();
		return (ElementInfo.ElementType) AttributeDictionary.m_TypesByTags.get(tag);
	}
	
	/// <summary>
	/// Encodes the allowed nesting: a FORM holds a PROPERTYSHEET, a PROPERTYSHEET holds a
	/// PROPERTYPAGE, a PROPERTYPAGE or CONTROLGROUP holds controls, and a RADIOSET holds RADIO. It
	/// reads none of the static tables, so it has no init check. Each call builds a new array, so a
	/// caller may change the result without affecting later calls.
	/// </summary>
	static public ElementInfo.ElementType[] getChildTypes(ElementInfo.ElementType type)
	{
		if (type == ElementInfo.ElementType.FORM)
		{
			ElementInfo.ElementType[] result = new ElementInfo.ElementType[1];
			result[0] = ElementInfo.ElementType.PROPERTYSHEET;
			return result;
		}
		if (type == ElementInfo.ElementType.PROPERTYSHEET)
		{
			ElementInfo.ElementType[] result = new ElementInfo.ElementType[1];
			result[0] = ElementInfo.ElementType.PROPERTYPAGE;
			return result;
		}
		// Pages and control groups share one list of 27 types: all 31 registered types except
		// FORM, PROPERTYSHEET, PROPERTYPAGE and RADIO. CONTROLGROUP is in the list, so groups may
		// nest inside groups to any depth. RADIO is left out, so a radio button can only sit
		// inside a RADIOSET.
		if (type == ElementInfo.ElementType.PROPERTYPAGE || type == ElementInfo.ElementType.CONTROLGROUP)
		{
			ElementInfo.ElementType[] result = new ElementInfo.ElementType[27];
			result[0] = ElementInfo.ElementType.CHECKBOX;
			result[1] = ElementInfo.ElementType.CONTROLGROUP;
			result[2] = ElementInfo.ElementType.DATETIME;
			result[3] = ElementInfo.ElementType.DROPLIST;
			result[4] = ElementInfo.ElementType.EDIT;
			result[5] = ElementInfo.ElementType.IMAGE;
			result[6] = ElementInfo.ElementType.LABEL;
			result[7] = ElementInfo.ElementType.LISTBOX;
			result[8] = ElementInfo.ElementType.RADIOSET;
			result[9] = ElementInfo.ElementType.STATIC;
			result[10] = ElementInfo.ElementType.BROWSEFILEBUTTON;
			result[11] = ElementInfo.ElementType.BROWSEFOLDERBUTTON;
			result[12] = ElementInfo.ElementType.RUNCOMMANDBUTTON;
			result[13] = ElementInfo.ElementType.APPROVALTASKS;
			result[14] = ElementInfo.ElementType.ATTACHMENTS;
			result[15] = ElementInfo.ElementType.EOLSETTINGS;
			result[16] = ElementInfo.ElementType.ITEMHISTORY;
			result[17] = ElementInfo.ElementType.ITEMLABELS;
			result[18] = ElementInfo.ElementType.ITEMLINKS;
			result[19] = ElementInfo.ElementType.ITEMREFERENCES;
			result[20] = ElementInfo.ElementType.PATHSETTINGS;
            result[21] = ElementInfo.ElementType.PROPERTYLIST;
			result[22] = ElementInfo.ElementType.TASKDEPENDENCIES;
			result[23] = ElementInfo.ElementType.TASKTIME;
			result[24] = ElementInfo.ElementType.TASKWORK;
			result[25] = ElementInfo.ElementType.TOBEREVIEWED;
			result[26] = ElementInfo.ElementType.USERLIST;
			return result;
		}
		// A RADIOSET accepts RADIO and nothing else, and this is the only branch that returns
		// RADIO.
		if (type == ElementInfo.ElementType.RADIOSET)
		{
			ElementInfo.ElementType[] result = new ElementInfo.ElementType[1];
			result[0] = ElementInfo.ElementType.RADIO;
			return result;
		}
		// Every other type, RADIO and the plain controls included, is a leaf. Callers get an empty
		// array rather than null, so a loop over the result simply runs zero times.
		return new ElementInfo.ElementType[0];
	}
	
	/// <summary>
	/// Returns the attribute whose ToString text equals tag, or null for any text outside the 28
	/// attributes loaded by initAttribTagMap.
	/// </summary>
	static public ElementInfo.ElementAttribute getAttribByTag(string tag)
	{
		if (!AttributeDictionary.m_inited)
			AttributeDictionary.initDictionary();
		return (ElementInfo.ElementAttribute) AttributeDictionary.m_AttribsByTags.get(tag);
	}
	
	/// <summary>
	/// Lists every attribute registered for type, required and optional together; the caller reads
	/// the flag in each ElementAttributeInfo to tell them apart. For example, CHECKBOX was loaded
	/// with 8 required and 7 optional attributes, so its result has 15 entries.
	/// </summary>
	static public ElementAttributeInfo[] getAttribInfo(ElementInfo.ElementType type)
	{
		if (!AttributeDictionary.m_inited)
			AttributeDictionary.initDictionary();
		java.util.Hashtable map = (java.util.Hashtable) AttributeDictionary.m_AttribsByTypes.get(type);
		// A type with no inner table is treated as an error here, not as an empty result. Every
		// type in initTypeTagMap gets a table in initTypeAttribMap, so this branch is reached only
		// for a type outside those 31.
		if (map == null)
		{
			object[] args = new object[1];
			args[0] = type;
			throw new RuntimeException(string.Format(AttributeDictionary.BAD_ELEMENT_FORMAT, args));
		}
		
		// The array is sized from the inner table, so the loop below fills every slot. Hashtable
		// enumeration order is not defined, so the entries need not follow the order in which
		// initTypeAttribMap lists them.
		ElementAttributeInfo[] result = new ElementAttributeInfo[map.size()];
		int count = 0;
		java.util.Enumeration keyIt = map.keys();
		while (keyIt.hasMoreElements())
		{
			// Walks the keys and fetches each value with get. The values are the
			// ElementAttributeInfo objects that loadAttribs stored, so repeated calls hand out the
			// same objects.
			result[count++] = (ElementAttributeInfo) map.get(keyIt.nextElement());
		}
		return result;
	}
	
	/// <summary>
	/// </summary>
	/// <param name="type">element type being tested
	/// </param>
	/// <param name="attrib">attribute being tested for type
	/// </param>
	/// <returns> true if the attribute is valid for the given type, false
	/// otherwise
	/// </returns>
	static public bool validateAttributeByType(ElementInfo.ElementType type, ElementInfo.ElementAttribute attrib)
	{
		if (!AttributeDictionary.m_inited)
			AttributeDictionary.initDictionary();
		// The answer only says whether attrib appears in the type's table, not whether it is
		// required or optional. For example, (LABEL, PROPERTY) gives false because LABEL's lists
		// omit PROPERTY, while (STATIC, PROPERTY) gives true because STATIC lists it as optional.
		java.util.Hashtable map = (java.util.Hashtable) AttributeDictionary.m_AttribsByTypes.get(type);
		if (map == null)
			throw new RuntimeException(AttributeDictionary.BAD_ELEMENT);
		// A non-null entry means the attribute was loaded for this type either as required or as
		// optional.
		return (map.get(attrib) != null);
	}
	
	/// <summary>
	/// @design private method to initialize all static attributes 
	/// </summary>
	private static void  initDictionary()
	{
		// The three builders do not read one another's tables. m_inited is set only after all
		// three return, so if one throws, the flag stays false and the next lookup starts the
		// whole build again; puts into the Hashtables then replace the entries already present.
		AttributeDictionary.initTypeTagMap();
		AttributeDictionary.initAttribTagMap();
		AttributeDictionary.initTypeAttribMap();
		AttributeDictionary.m_inited = true;
	}
	
	private static void  initTypeTagMap()
	{
		// The 31 types that getTypeByTag can resolve; initTypeAttribMap gives each of them an
		// attribute table. A new type needs an entry here and a block in initTypeAttribMap, and an
		// entry in getChildTypes if it may be nested.
		ElementInfo.ElementType[] types = new ElementInfo.ElementType[31];
		types[0] = ElementInfo.ElementType.FORM;
		types[1] = ElementInfo.ElementType.PROPERTYSHEET;
		types[2] = ElementInfo.ElementType.PROPERTYPAGE;
		types[3] = ElementInfo.ElementType.CHECKBOX;
		types[4] = ElementInfo.ElementType.CONTROLGROUP;
		types[5] = ElementInfo.ElementType.DATETIME;
		types[6] = ElementInfo.ElementType.DROPLIST;
		types[7] = ElementInfo.ElementType.EDIT;
		types[8] = ElementInfo.ElementType.IMAGE;
		types[9] = ElementInfo.ElementType.LABEL;
		types[10] = ElementInfo.ElementType.LISTBOX;
		types[11] = ElementInfo.ElementType.RADIO;
		types[12] = ElementInfo.ElementType.RADIOSET;
		types[13] = ElementInfo.ElementType.STATIC;
		types[14] = ElementInfo.ElementType.BROWSEFILEBUTTON;
		types[15] = ElementInfo.ElementType.BROWSEFOLDERBUTTON;
		types[16] = ElementInfo.ElementType.RUNCOMMANDBUTTON;
		types[17] = ElementInfo.ElementType.APPROVALTASKS;
		types[18] = ElementInfo.ElementType.ATTACHMENTS;
		types[19] = ElementInfo.ElementType.EOLSETTINGS;
		types[20] = ElementInfo.ElementType.ITEMHISTORY;
		types[21] = ElementInfo.ElementType.ITEMLABELS;
		types[22] = ElementInfo.ElementType.ITEMLINKS;
		types[23] = ElementInfo.ElementType.ITEMREFERENCES;
		types[24] = ElementInfo.ElementType.PATHSETTINGS;
        types[25] = ElementInfo.ElementType.PROPERTYLIST;
		types[26] = ElementInfo.ElementType.TASKDEPENDENCIES;
		types[27] = ElementInfo.ElementType.TASKTIME;
		types[28] = ElementInfo.ElementType.TASKWORK;
		types[29] = ElementInfo.ElementType.TOBEREVIEWED;
		types[30] = ElementInfo.ElementType.USERLIST;
		// Each type's ToString text becomes its key. Two types with the same text would leave only
		// the later one, since put replaces an existing entry.
		for (int i = 0; i < types.Length; i++)
			AttributeDictionary.m_TypesByTags.put(types[i].ToString(), types[i]);
	}
	
	/// <summary>
	/// @design Only private method 
	/// </summary>
	private static void  initAttribTagMap()
	{
		// Only these 28 attributes can be resolved from tag text. The per-type tables built in
		// initTypeAttribMap are keyed by attribute values directly and do not consult this list.
		ElementInfo.ElementAttribute[] attribs = new ElementInfo.ElementAttribute[28];
		attribs[0] = ElementInfo.ElementAttribute.NAME;
		attribs[1] = ElementInfo.ElementAttribute.PROPERTY;
		attribs[2] = ElementInfo.ElementAttribute.TOP;
		attribs[3] = ElementInfo.ElementAttribute.LEFT;
		attribs[4] = ElementInfo.ElementAttribute.WIDTH;
		attribs[5] = ElementInfo.ElementAttribute.HEIGHT;
		attribs[6] = ElementInfo.ElementAttribute.TEXT_ALIGN;
		attribs[7] = ElementInfo.ElementAttribute.CAPTION;
		attribs[8] = ElementInfo.ElementAttribute.AUTO_MOVE;
		attribs[9] = ElementInfo.ElementAttribute.AUTO_SIZE;
		attribs[10] = ElementInfo.ElementAttribute.TABINDEX;
		attribs[11] = ElementInfo.ElementAttribute.ACCESSKEY;
		attribs[12] = ElementInfo.ElementAttribute.TOOLTIP;
		attribs[13] = ElementInfo.ElementAttribute.CHECKED;
		attribs[14] = ElementInfo.ElementAttribute.UNCHECKED;
		attribs[15] = ElementInfo.ElementAttribute.HEIGHTEX;
		attribs[16] = ElementInfo.ElementAttribute.SORT;
		attribs[17] = ElementInfo.ElementAttribute.MULTI_LINE;
		attribs[18] = ElementInfo.ElementAttribute.CONTROL;
		attribs[19] = ElementInfo.ElementAttribute.POSITION;
		attribs[20] = ElementInfo.ElementAttribute.ROWS;
		attribs[21] = ElementInfo.ElementAttribute.COLUMNS;
		attribs[22] = ElementInfo.ElementAttribute.H_ALIGN;
		attribs[23] = ElementInfo.ElementAttribute.V_ALIGN;
		attribs[24] = ElementInfo.ElementAttribute.VALUE;
		attribs[25] = ElementInfo.ElementAttribute.BORDER;
        attribs[26] = ElementInfo.ElementAttribute.LENGTHPROPERTY;
		attribs[27] = ElementInfo.ElementAttribute.SIZABLE;
		// Keyed by ToString text, the same way as the type map, so getAttribByTag must be given
		// exactly that text.
		for (int i = 0; i < attribs.Length; i++)
			AttributeDictionary.m_AttribsByTags.put(attribs[i].ToString(), attribs[i]);
	}
	
	
	/// <summary> @design Only private method called directly (once) by initDictionary
	/// 
	/// Set up the types by attrib type collections in a structure
	/// similar to an FSM.
	/// </summary>
	private static void  initTypeAttribMap()
	{
		/////////////////
		// CHECKBOX
		/////////////////
		
		// load the required attributes
		
		ElementInfo.ElementType tempType = ElementInfo.ElementType.CHECKBOX;
		// tempType, required and optional are reused by every block below. Each block assigns new
		// arrays and passes them to loadAttribs, which builds its own table from their contents,
		// so reassigning the variables leaves earlier tables unchanged. CHECKBOX adds CHECKED and
		// UNCHECKED to the six core required attributes.
		ElementInfo.ElementAttribute[] required = new ElementInfo.ElementAttribute[8];
		required[0] = ElementInfo.ElementAttribute.NAME;
		required[1] = ElementInfo.ElementAttribute.PROPERTY;
		required[2] = ElementInfo.ElementAttribute.TOP;
		required[3] = ElementInfo.ElementAttribute.LEFT;
		required[4] = ElementInfo.ElementAttribute.WIDTH;
		required[5] = ElementInfo.ElementAttribute.HEIGHT;
		required[6] = ElementInfo.ElementAttribute.CHECKED;
		required[7] = ElementInfo.ElementAttribute.UNCHECKED;
		
		
		// load the optional attributes
		
		ElementInfo.ElementAttribute[] optional = new ElementInfo.ElementAttribute[7];
		optional[0] = ElementInfo.ElementAttribute.TEXT_ALIGN;
		optional[1] = ElementInfo.ElementAttribute.CAPTION;
		optional[2] = ElementInfo.ElementAttribute.AUTO_MOVE;
		optional[3] = ElementInfo.ElementAttribute.AUTO_SIZE;
		optional[4] = ElementInfo.ElementAttribute.TABINDEX;
		optional[5] = ElementInfo.ElementAttribute.ACCESSKEY;
		optional[6] = ElementInfo.ElementAttribute.TOOLTIP;
		
		// Registers CHECKBOX with 8 required and 7 optional attributes, 15 table entries in all.
		AttributeDictionary.loadAttribs(tempType, required, optional);
		
		/////////////////
		// DATETIME
		/////////////////
		
		// load the required attributes
		
		tempType = ElementInfo.ElementType.DATETIME;
		// DATETIME uses the six core required attributes that most property-bound controls share:
		// NAME, PROPERTY, TOP, LEFT, WIDTH and HEIGHT.
		required = new ElementInfo.ElementAttribute[6];
		required[0] = ElementInfo.ElementAttribute.NAME;
		required[1] = ElementInfo.ElementAttribute.PROPERTY;
		required[2] = ElementInfo.ElementAttribute.TOP;
		required[3] = ElementInfo.ElementAttribute.LEFT;
		required[4] = ElementInfo.ElementAttribute.WIDTH;
		required[5] = ElementInfo.ElementAttribute.HEIGHT;
		
		
		// load the optional attributes
		
		optional = new ElementInfo.ElementAttribute[4];
		optional[0] = ElementInfo.ElementAttribute.AUTO_MOVE;
		optional[1] = ElementInfo.ElementAttribute.AUTO_SIZE;
		optional[2] = ElementInfo.ElementAttribute.TABINDEX;
		optional[3] = ElementInfo.ElementAttribute.TOOLTIP;
		
		// DATETIME ends up with 6 required and 4 optional attributes, 10 entries; TEXT_ALIGN and
		// CAPTION are in neither list, so validation rejects them.
		AttributeDictionary.loadAttribs(tempType, required, optional);
		
		/////////////////
		// DROPLIST
		/////////////////
		
		// load the required attributes
		
		tempType = ElementInfo.ElementType.DROPLIST;
		// DROPLIST adds HEIGHTEX to the core six as a seventh required attribute.
		required = new ElementInfo.ElementAttribute[7];
		required[0] = ElementInfo.ElementAttribute.NAME;
		required[1] = ElementInfo.ElementAttribute.PROPERTY;
		required[2] = ElementInfo.ElementAttribute.TOP;
		required[3] = ElementInfo.ElementAttribute.LEFT;
		required[4] = ElementInfo.ElementAttribute.WIDTH;
		required[5] = ElementInfo.ElementAttribute.HEIGHT;
		required[6] = ElementInfo.ElementAttribute.HEIGHTEX;
		
		
		// load the optional attributes
		
		optional = new ElementInfo.ElementAttribute[5];
		optional[0] = ElementInfo.ElementAttribute.AUTO_MOVE;
		optional[1] = ElementInfo.ElementAttribute.AUTO_SIZE;
		optional[2] = ElementInfo.ElementAttribute.TABINDEX;
		optional[3] = ElementInfo.ElementAttribute.TOOLTIP;
		optional[4] = ElementInfo.ElementAttribute.SORT;
		
		// DROPLIST gets 7 required and 5 optional attributes, 12 entries; SORT is optional.
		AttributeDictionary.loadAttribs(tempType, required, optional);
		
		/////////////////
		// EDIT
		/////////////////
		
		// load the required attributes
		
		tempType = ElementInfo.ElementType.EDIT;
		// EDIT takes only the core six as required.
		required = new ElementInfo.ElementAttribute[6];
		required[0] = ElementInfo.ElementAttribute.NAME;
		required[1] = ElementInfo.ElementAttribute.PROPERTY;
		required[2] = ElementInfo.ElementAttribute.TOP;
		required[3] = ElementInfo.ElementAttribute.LEFT;
		required[4] = ElementInfo.ElementAttribute.WIDTH;
		required[5] = ElementInfo.ElementAttribute.HEIGHT;
		
		
		// load the optional attributes
		
		optional = new ElementInfo.ElementAttribute[6];
		optional[0] = ElementInfo.ElementAttribute.TEXT_ALIGN;
		optional[1] = ElementInfo.ElementAttribute.AUTO_MOVE;
		optional[2] = ElementInfo.ElementAttribute.AUTO_SIZE;
		optional[3] = ElementInfo.ElementAttribute.TABINDEX;
		optional[4] = ElementInfo.ElementAttribute.TOOLTIP;
		optional[5] = ElementInfo.ElementAttribute.MULTI_LINE;
		
		// EDIT gets 6 required and 6 optional attributes, 12 entries, including TEXT_ALIGN and
		// MULTI_LINE.
		AttributeDictionary.loadAttribs(tempType, required, optional);
		
		/////////////////
		// LABEL
		/////////////////
		
		// load the required attributes
		
		tempType = ElementInfo.ElementType.LABEL;
		// LABEL has no PROPERTY, so it is not bound to a property; instead it requires CONTROL and
		// POSITION, giving 7 required attributes.
		required = new ElementInfo.ElementAttribute[7];
		required[0] = ElementInfo.ElementAttribute.NAME;
		required[1] = ElementInfo.ElementAttribute.TOP;
		required[2] = ElementInfo.ElementAttribute.LEFT;
		required[3] = ElementInfo.ElementAttribute.WIDTH;
		required[4] = ElementInfo.ElementAttribute.HEIGHT;
		required[5] = ElementInfo.ElementAttribute.CONTROL;
		required[6] = ElementInfo.ElementAttribute.POSITION;
		
		// load the optional attributes
		
		optional = new ElementInfo.ElementAttribute[4];
		optional[0] = ElementInfo.ElementAttribute.TEXT_ALIGN;
		optional[1] = ElementInfo.ElementAttribute.CAPTION;
		optional[2] = ElementInfo.ElementAttribute.ACCESSKEY;
		optional[3] = ElementInfo.ElementAttribute.TOOLTIP;
		// LABEL gets 7 required and 4 optional attributes, 11 entries. TABINDEX is in neither
		// list, so validation rejects it for a label.
		AttributeDictionary.loadAttribs(tempType, required, optional);
		
		/////////////////
		// LISTBOX
		/////////////////
		
		// load the required attributes
		
		tempType = ElementInfo.ElementType.LISTBOX;
		// LISTBOX matches DROPLIST without HEIGHTEX: the core six are required.
		required = new ElementInfo.ElementAttribute[6];
		required[0] = ElementInfo.ElementAttribute.NAME;
		required[1] = ElementInfo.ElementAttribute.PROPERTY;
		required[2] = ElementInfo.ElementAttribute.TOP;
		required[3] = ElementInfo.ElementAttribute.LEFT;
		required[4] = ElementInfo.ElementAttribute.WIDTH;
		required[5] = ElementInfo.ElementAttribute.HEIGHT;
		
		
		// load the optional attributes
		
		optional = new ElementInfo.ElementAttribute[5];
		optional[0] = ElementInfo.ElementAttribute.AUTO_MOVE;
		optional[1] = ElementInfo.ElementAttribute.AUTO_SIZE;
		optional[2] = ElementInfo.ElementAttribute.TABINDEX;
		optional[3] = ElementInfo.ElementAttribute.TOOLTIP;
		optional[4] = ElementInfo.ElementAttribute.SORT;
		
		// LISTBOX gets 6 required and 5 optional attributes, 11 entries, with SORT optional.
		AttributeDictionary.loadAttribs(tempType, required, optional);
		
		/////////////////
		// RADIO
		/////////////////
		
		// load the required attributes
		
		tempType = ElementInfo.ElementType.RADIO;
		// RADIO requires VALUE where other controls require PROPERTY.
		required = new ElementInfo.ElementAttribute[6];
		required[0] = ElementInfo.ElementAttribute.NAME;
		required[1] = ElementInfo.ElementAttribute.VALUE;
		required[2] = ElementInfo.ElementAttribute.TOP;
		required[3] = ElementInfo.ElementAttribute.LEFT;
		required[4] = ElementInfo.ElementAttribute.WIDTH;
		required[5] = ElementInfo.ElementAttribute.HEIGHT;
		
		
		// load the optional attributes
		
		optional = new ElementInfo.ElementAttribute[5];
		optional[0] = ElementInfo.ElementAttribute.CAPTION;
		optional[1] = ElementInfo.ElementAttribute.AUTO_MOVE;
		optional[2] = ElementInfo.ElementAttribute.AUTO_SIZE;
		optional[3] = ElementInfo.ElementAttribute.ACCESSKEY;
		optional[4] = ElementInfo.ElementAttribute.TOOLTIP;
		// RADIO gets 6 required and 5 optional attributes, 11 entries. TABINDEX is in neither
		// list, so validation rejects it for a single radio button.
		AttributeDictionary.loadAttribs(tempType, required, optional);
		
		/////////////////
		// RADIOSET
		/////////////////
		
		// load the required attributes
		
		tempType = ElementInfo.ElementType.RADIOSET;
		// RADIOSET is the parent of RADIO in getChildTypes, and it carries the core six required
		// attributes, including PROPERTY.
		required = new ElementInfo.ElementAttribute[6];
		required[0] = ElementInfo.ElementAttribute.NAME;
		required[1] = ElementInfo.ElementAttribute.PROPERTY;
		required[2] = ElementInfo.ElementAttribute.TOP;
		required[3] = ElementInfo.ElementAttribute.LEFT;
		required[4] = ElementInfo.ElementAttribute.WIDTH;
		required[5] = ElementInfo.ElementAttribute.HEIGHT;
		
		
		// load the optional attributes
		
		optional = new ElementInfo.ElementAttribute[9];
		optional[0] = ElementInfo.ElementAttribute.TEXT_ALIGN;
		optional[1] = ElementInfo.ElementAttribute.AUTO_MOVE;
		optional[2] = ElementInfo.ElementAttribute.AUTO_SIZE;
		optional[3] = ElementInfo.ElementAttribute.TABINDEX;
		optional[4] = ElementInfo.ElementAttribute.ROWS;
		optional[5] = ElementInfo.ElementAttribute.COLUMNS;
		optional[6] = ElementInfo.ElementAttribute.H_ALIGN;
		optional[7] = ElementInfo.ElementAttribute.V_ALIGN;
		optional[8] = ElementInfo.ElementAttribute.BORDER;
		// RADIOSET gets 6 required and 9 optional attributes, 15 entries, including the layout
		// attributes ROWS, COLUMNS, H_ALIGN, V_ALIGN and BORDER. TOOLTIP is in neither list.
		AttributeDictionary.loadAttribs(tempType, required, optional);
		
		/////////////////
		// STATIC
		/////////////////
		
		// load the required attributes
		
		tempType = ElementInfo.ElementType.STATIC;
		// STATIC requires only NAME and the four geometry attributes.
		required = new ElementInfo.ElementAttribute[5];
		required[0] = ElementInfo.ElementAttribute.NAME;
		required[1] = ElementInfo.ElementAttribute.TOP;
		required[2] = ElementInfo.ElementAttribute.LEFT;
		required[3] = ElementInfo.ElementAttribute.WIDTH;
		required[4] = ElementInfo.ElementAttribute.HEIGHT;
		
		
		// load the optional attributes
		
		optional = new ElementInfo.ElementAttribute[6];
		optional[0] = ElementInfo.ElementAttribute.CAPTION;
		optional[1] = ElementInfo.ElementAttribute.PROPERTY;
		optional[2] = ElementInfo.ElementAttribute.TEXT_ALIGN;
		optional[3] = ElementInfo.ElementAttribute.AUTO_MOVE;
		optional[4] = ElementInfo.ElementAttribute.AUTO_SIZE;
		optional[5] = ElementInfo.ElementAttribute.TOOLTIP;
		// STATIC gets 5 required and 6 optional attributes, 11 entries; PROPERTY is optional here,
		// unlike for the bound controls.
		AttributeDictionary.loadAttribs(tempType, required, optional);
		
		/////////////////
		// BROWSEFILEBUTTON
		/////////////////
		
		// load the required attributes
		
		tempType = ElementInfo.ElementType.BROWSEFILEBUTTON;
		// The three button types, BROWSEFILEBUTTON, BROWSEFOLDERBUTTON and RUNCOMMANDBUTTON, use
		// identical lists: the core six required attributes.
		required = new ElementInfo.ElementAttribute[6];
		required[0] = ElementInfo.ElementAttribute.NAME;
		required[1] = ElementInfo.ElementAttribute.PROPERTY;
		required[2] = ElementInfo.ElementAttribute.TOP;
		required[3] = ElementInfo.ElementAttribute.LEFT;
		required[4] = ElementInfo.ElementAttribute.WIDTH;
		required[5] = ElementInfo.ElementAttribute.HEIGHT;
		
		
		// load the optional attributes
		
		optional = new ElementInfo.ElementAttribute[6];
		optional[0] = ElementInfo.ElementAttribute.CAPTION;
		optional[1] = ElementInfo.ElementAttribute.AUTO_MOVE;
		optional[2] = ElementInfo.ElementAttribute.AUTO_SIZE;
		optional[3] = ElementInfo.ElementAttribute.TABINDEX;
		optional[4] = ElementInfo.ElementAttribute.ACCESSKEY;
		optional[5] = ElementInfo.ElementAttribute.TOOLTIP;
		// Each button type gets 6 required and 6 optional attributes, 12 entries. A change meant
		// for every button has to be made in all three blocks.
		AttributeDictionary.loadAttribs(tempType, required, optional);
		
		/////////////////
		// BROWSEFOLDERBUTTON
		/////////////////
		
		// load the required attributes
		
		tempType = ElementInfo.ElementType.BROWSEFOLDERBUTTON;
		required = new ElementInfo.ElementAttribute[6];
		required[0] = ElementInfo.ElementAttribute.NAME;
		required[1] = ElementInfo.ElementAttribute.PROPERTY;
		required[2] = ElementInfo.ElementAttribute.TOP;
		required[3] = ElementInfo.ElementAttribute.LEFT;
		required[4] = ElementInfo.ElementAttribute.WIDTH;
		required[5] = ElementInfo.ElementAttribute.HEIGHT;
		
		
		// load the optional attributes
		
		optional = new ElementInfo.ElementAttribute[6];
		optional[0] = ElementInfo.ElementAttribute.CAPTION;
		optional[1] = ElementInfo.ElementAttribute.AUTO_MOVE;
		optional[2] = ElementInfo.ElementAttribute.AUTO_SIZE;
		optional[3] = ElementInfo.ElementAttribute.TABINDEX;
		optional[4] = ElementInfo.ElementAttribute.ACCESSKEY;
		optional[5] = ElementInfo.ElementAttribute.TOOLTIP;
		AttributeDictionary.loadAttribs(tempType, required, optional);
		
		/////////////////
		// RUNCOMMANDBUTTON
		/////////////////
		
		// load the required attributes
		
		tempType = ElementInfo.ElementType.RUNCOMMANDBUTTON;
		required = new ElementInfo.ElementAttribute[6];
		required[0] = ElementInfo.ElementAttribute.NAME;
		required[1] = ElementInfo.ElementAttribute.PROPERTY;
		required[2] = ElementInfo.ElementAttribute.TOP;
		required[3] = ElementInfo.ElementAttribute.LEFT;
		required[4] = ElementInfo.ElementAttribute.WIDTH;
		required[5] = ElementInfo.ElementAttribute.HEIGHT;
		
		
		// load the optional attributes
		
		optional = new ElementInfo.ElementAttribute[6];
		optional[0] = ElementInfo.ElementAttribute.CAPTION;
		optional[1] = ElementInfo.ElementAttribute.AUTO_MOVE;
		optional[2] = ElementInfo.ElementAttribute.AUTO_SIZE;
		optional[3] = ElementInfo.ElementAttribute.TABINDEX;
		optional[4] = ElementInfo.ElementAttribute.ACCESSKEY;
		optional[5] = ElementInfo.ElementAttribute.TOOLTIP;
		AttributeDictionary.loadAttribs(tempType, required, optional);
		
		/////////////////
		// APPROVALTASKS
		/////////////////
		
		// load the required attributes
		
		tempType = ElementInfo.ElementType.APPROVALTASKS;
		// APPROVALTASKS begins a run of types that share the same lists: NAME plus the four
		// geometry attributes required, and AUTO_MOVE, AUTO_SIZE, TABINDEX and TOOLTIP optional.
		required = new ElementInfo.ElementAttribute[5];
		required[0] = ElementInfo.ElementAttribute.NAME;
		required[1] = ElementInfo.ElementAttribute.TOP;
		required[2] = ElementInfo.ElementAttribute.LEFT;
		required[3] = ElementInfo.ElementAttribute.WIDTH;
		required[4] = ElementInfo.ElementAttribute.HEIGHT;
		
		
		// load the optional attributes
		
		optional = new ElementInfo.ElementAttribute[4];
		optional[0] = ElementInfo.ElementAttribute.AUTO_MOVE;
		optional[1] = ElementInfo.ElementAttribute.AUTO_SIZE;
		optional[2] = ElementInfo.ElementAttribute.TABINDEX;
		optional[3] = ElementInfo.ElementAttribute.TOOLTIP;
		// APPROVALTASKS ends up with 9 entries; ATTACHMENTS, EOLSETTINGS, ITEMHISTORY, ITEMLABELS,
		// ITEMLINKS, ITEMREFERENCES, PATHSETTINGS, TASKDEPENDENCIES, TASKTIME, TASKWORK and
		// TOBEREVIEWED repeat this pattern below.
		AttributeDictionary.loadAttribs(tempType, required, optional);
		
		/////////////////
		// ATTACHMENTS
		/////////////////
		
		// load the required attributes
		
		tempType = ElementInfo.ElementType.ATTACHMENTS;
		required = new ElementInfo.ElementAttribute[5];
		required[0] = ElementInfo.ElementAttribute.NAME;
		required[1] = ElementInfo.ElementAttribute.TOP;
		required[2] = ElementInfo.ElementAttribute.LEFT;
		required[3] = ElementInfo.ElementAttribute.WIDTH;
		required[4] = ElementInfo.ElementAttribute.HEIGHT;
		
		
		// load the optional attributes
		
		optional = new ElementInfo.ElementAttribute[4];
		optional[0] = ElementInfo.ElementAttribute.AUTO_MOVE;
		optional[1] = ElementInfo.ElementAttribute.AUTO_SIZE;
		optional[2] = ElementInfo.ElementAttribute.TABINDEX;
		optional[3] = ElementInfo.ElementAttribute.TOOLTIP;
		// ATTACHMENTS gets the same 9 entries; none of these types is bound through PROPERTY, so
		// validation rejects it for them.
		AttributeDictionary.loadAttribs(tempType, required, optional);
		
		/////////////////
		// EOLSETTINGS
		/////////////////
		
		// load the required attributes
		
		tempType = ElementInfo.ElementType.EOLSETTINGS;
		required = new ElementInfo.ElementAttribute[5];
		required[0] = ElementInfo.ElementAttribute.NAME;
		required[1] = ElementInfo.ElementAttribute.TOP;
		required[2] = ElementInfo.ElementAttribute.LEFT;
		required[3] = ElementInfo.ElementAttribute.WIDTH;
		required[4] = ElementInfo.ElementAttribute.HEIGHT;
		
		
		// load the optional attributes
		
		optional = new ElementInfo.ElementAttribute[4];
		optional[0] = ElementInfo.ElementAttribute.AUTO_MOVE;
		optional[1] = ElementInfo.ElementAttribute.AUTO_SIZE;
		optional[2] = ElementInfo.ElementAttribute.TABINDEX;
		optional[3] = ElementInfo.ElementAttribute.TOOLTIP;
		// EOLSETTINGS, 9 entries, with the same lists as the block above.
		AttributeDictionary.loadAttribs(tempType, required, optional);
		
		/////////////////
		// ITEMHISTORY
		/////////////////
		
		// load the required attributes
		
		tempType = ElementInfo.ElementType.ITEMHISTORY;
		required = new ElementInfo.ElementAttribute[5];
		required[0] = ElementInfo.ElementAttribute.NAME;
		required[1] = ElementInfo.ElementAttribute.TOP;
		required[2] = ElementInfo.ElementAttribute.LEFT;
		required[3] = ElementInfo.ElementAttribute.WIDTH;
		required[4] = ElementInfo.ElementAttribute.HEIGHT;
		
		
		// load the optional attributes
		
		optional = new ElementInfo.ElementAttribute[4];
		optional[0] = ElementInfo.ElementAttribute.AUTO_MOVE;
		optional[1] = ElementInfo.ElementAttribute.AUTO_SIZE;
		optional[2] = ElementInfo.ElementAttribute.TABINDEX;
		optional[3] = ElementInfo.ElementAttribute.TOOLTIP;
		// ITEMHISTORY, 9 entries, with the same lists.
		AttributeDictionary.loadAttribs(tempType, required, optional);
		
		/////////////////
		// ITEMLABELS
		/////////////////
		
		// load the required attributes
		
		tempType = ElementInfo.ElementType.ITEMLABELS;
		required = new ElementInfo.ElementAttribute[5];
		required[0] = ElementInfo.ElementAttribute.NAME;
		required[1] = ElementInfo.ElementAttribute.TOP;
		required[2] = ElementInfo.ElementAttribute.LEFT;
		required[3] = ElementInfo.ElementAttribute.WIDTH;
		required[4] = ElementInfo.ElementAttribute.HEIGHT;
		
		
		// load the optional attributes
		
		optional = new ElementInfo.ElementAttribute[4];
		optional[0] = ElementInfo.ElementAttribute.AUTO_MOVE;
		optional[1] = ElementInfo.ElementAttribute.AUTO_SIZE;
		optional[2] = ElementInfo.ElementAttribute.TABINDEX;
		optional[3] = ElementInfo.ElementAttribute.TOOLTIP;
		// ITEMLABELS, 9 entries, with the same lists.
		AttributeDictionary.loadAttribs(tempType, required, optional);
		
		/////////////////
		// ITEMLINKS
		/////////////////
		
		// load the required attributes
		
		tempType = ElementInfo.ElementType.ITEMLINKS;
		required = new ElementInfo.ElementAttribute[5];
		required[0] = ElementInfo.ElementAttribute.NAME;
		required[1] = ElementInfo.ElementAttribute.TOP;
		required[2] = ElementInfo.ElementAttribute.LEFT;
		required[3] = ElementInfo.ElementAttribute.WIDTH;
		required[4] = ElementInfo.ElementAttribute.HEIGHT;
		
		
		// load the optional attributes
		
		optional = new ElementInfo.ElementAttribute[4];
		optional[0] = ElementInfo.ElementAttribute.AUTO_MOVE;
		optional[1] = ElementInfo.ElementAttribute.AUTO_SIZE;
		optional[2] = ElementInfo.ElementAttribute.TABINDEX;
		optional[3] = ElementInfo.ElementAttribute.TOOLTIP;
		// ITEMLINKS, 9 entries, with the same lists.
		AttributeDictionary.loadAttribs(tempType, required, optional);
		
		/////////////////
		// ITEMREFERENCES
		/////////////////
		
		// load the required attributes
		
		tempType = ElementInfo.ElementType.ITEMREFERENCES;
		required = new ElementInfo.ElementAttribute[5];
		required[0] = ElementInfo.ElementAttribute.NAME;
		required[1] = ElementInfo.ElementAttribute.TOP;
		required[2] = ElementInfo.ElementAttribute.LEFT;
		required[3] = ElementInfo.ElementAttribute.WIDTH;
		required[4] = ElementInfo.ElementAttribute.HEIGHT;
		
		
		// load the optional attributes
		
		optional = new ElementInfo.ElementAttribute[4];
		optional[0] = ElementInfo.ElementAttribute.AUTO_MOVE;
		optional[1] = ElementInfo.ElementAttribute.AUTO_SIZE;
		optional[2] = ElementInfo.ElementAttribute.TABINDEX;
		optional[3] = ElementInfo.ElementAttribute.TOOLTIP;
		// ITEMREFERENCES, 9 entries, with the same lists.
		AttributeDictionary.loadAttribs(tempType, required, optional);
		
		/////////////////
		// PATHSETTINGS
		/////////////////
		
		// load the required attributes
		
		tempType = ElementInfo.ElementType.PATHSETTINGS;
		required = new ElementInfo.ElementAttribute[5];
		required[0] = ElementInfo.ElementAttribute.NAME;
		required[1] = ElementInfo.ElementAttribute.TOP;
		required[2] = ElementInfo.ElementAttribute.LEFT;
		required[3] = ElementInfo.ElementAttribute.WIDTH;
		required[4] = ElementInfo.ElementAttribute.HEIGHT;
		
		
		// load the optional attributes
		
		optional = new ElementInfo.ElementAttribute[4];
		optional[0] = ElementInfo.ElementAttribute.AUTO_MOVE;
		optional[1] = ElementInfo.ElementAttribute.AUTO_SIZE;
		optional[2] = ElementInfo.ElementAttribute.TABINDEX;
		optional[3] = ElementInfo.ElementAttribute.TOOLTIP;
		// PATHSETTINGS, 9 entries, with the same lists.
		AttributeDictionary.loadAttribs(tempType, required, optional);

        /////////////////
        // PROPERTYLIST
        /////////////////
        
        // load the required attributes
		
		tempType = ElementInfo.ElementType.PROPERTYLIST;
		// PROPERTYLIST uses the same required lists as the types above but adds a fifth optional
		// attribute.
		required = new ElementInfo.ElementAttribute[5];
		required[0] = ElementInfo.ElementAttribute.NAME;
		required[1] = ElementInfo.ElementAttribute.TOP;
		required[2] = ElementInfo.ElementAttribute.LEFT;
		required[3] = ElementInfo.ElementAttribute.WIDTH;
		required[4] = ElementInfo.ElementAttribute.HEIGHT;
		
		
		// load the optional attributes
		
		optional = new ElementInfo.ElementAttribute[5];
		optional[0] = ElementInfo.ElementAttribute.AUTO_MOVE;
		optional[1] = ElementInfo.ElementAttribute.AUTO_SIZE;
		optional[2] = ElementInfo.ElementAttribute.TABINDEX;
		optional[3] = ElementInfo.ElementAttribute.TOOLTIP;
		optional[4] = ElementInfo.ElementAttribute.PROPERTYLIST;
		// PROPERTYLIST gets 5 required and 5 optional attributes, 10 entries.
		AttributeDictionary.loadAttribs(tempType, required, optional);

		/////////////////
		// TASKDEPENDENCIES
		/////////////////
		
		// load the required attributes
		
		tempType = ElementInfo.ElementType.TASKDEPENDENCIES;
		required = new ElementInfo.ElementAttribute[5];
		required[0] = ElementInfo.ElementAttribute.NAME;
		required[1] = ElementInfo.ElementAttribute.TOP;
		required[2] = ElementInfo.ElementAttribute.LEFT;
		required[3] = ElementInfo.ElementAttribute.WIDTH;
		required[4] = ElementInfo.ElementAttribute.HEIGHT;
		
		
		// load the optional attributes
		
		optional = new ElementInfo.ElementAttribute[4];
		optional[0] = ElementInfo.ElementAttribute.AUTO_MOVE;
		optional[1] = ElementInfo.ElementAttribute.AUTO_SIZE;
		optional[2] = ElementInfo.ElementAttribute.TABINDEX;
		optional[3] = ElementInfo.ElementAttribute.TOOLTIP;
		// TASKDEPENDENCIES, 9 entries, with the shared lists.
		AttributeDictionary.loadAttribs(tempType, required, optional);
		
		/////////////////
		// TASKTIME
		/////////////////
		
		// load the required attributes
		
		tempType = ElementInfo.ElementType.TASKTIME;
		required = new ElementInfo.ElementAttribute[5];
		required[0] = ElementInfo.ElementAttribute.NAME;
		required[1] = ElementInfo.ElementAttribute.TOP;
		required[2] = ElementInfo.ElementAttribute.LEFT;
		required[3] = ElementInfo.ElementAttribute.WIDTH;
		required[4] = ElementInfo.ElementAttribute.HEIGHT;
		
		
		// load the optional attributes
		
		optional = new ElementInfo.ElementAttribute[4];
		optional[0] = ElementInfo.ElementAttribute.AUTO_MOVE;
		optional[1] = ElementInfo.ElementAttribute.AUTO_SIZE;
		optional[2] = ElementInfo.ElementAttribute.TABINDEX;
		optional[3] = ElementInfo.ElementAttribute.TOOLTIP;
		// TASKTIME, 9 entries, with the shared lists.
		AttributeDictionary.loadAttribs(tempType, required, optional);
		
		/////////////////
		// TASKWORK
		/////////////////
		
		// load the required attributes
		
		tempType = ElementInfo.ElementType.TASKWORK;
		required = new ElementInfo.ElementAttribute[5];
		required[0] = ElementInfo.ElementAttribute.NAME;
		required[1] = ElementInfo.ElementAttribute.TOP;
		required[2] = ElementInfo.ElementAttribute.LEFT;
		required[3] = ElementInfo.ElementAttribute.WIDTH;
		required[4] = ElementInfo.ElementAttribute.HEIGHT;
		
		
		// load the optional attributes
		
		optional = new ElementInfo.ElementAttribute[4];
		optional[0] = ElementInfo.ElementAttribute.AUTO_MOVE;
		optional[1] = ElementInfo.ElementAttribute.AUTO_SIZE;
		optional[2] = ElementInfo.ElementAttribute.TABINDEX;
		optional[3] = ElementInfo.ElementAttribute.TOOLTIP;
		// TASKWORK, 9 entries, with the shared lists.
		AttributeDictionary.loadAttribs(tempType, required, optional);
		
		/////////////////
		// TOBEREVIEWED
		/////////////////
		
		// load the required attributes
		
		tempType = ElementInfo.ElementType.TOBEREVIEWED;
		required = new ElementInfo.ElementAttribute[5];
		required[0] = ElementInfo.ElementAttribute.NAME;
		required[1] = ElementInfo.ElementAttribute.TOP;
		required[2] = ElementInfo.ElementAttribute.LEFT;
		required[3] = ElementInfo.ElementAttribute.WIDTH;
		required[4] = ElementInfo.ElementAttribute.HEIGHT;
		
		
		// load the optional attributes
		
		optional = new ElementInfo.ElementAttribute[4];
		optional[0] = ElementInfo.ElementAttribute.AUTO_MOVE;
		optional[1] = ElementInfo.ElementAttribute.AUTO_SIZE;
		optional[2] = ElementInfo.ElementAttribute.TABINDEX;
		optional[3] = ElementInfo.ElementAttribute.TOOLTIP;
		// TOBEREVIEWED, 9 entries, with the shared lists.
		AttributeDictionary.loadAttribs(tempType, required, optional);
		
		/////////////////
		// USERLIST
		/////////////////
		
		// load the required attributes
		
		tempType = ElementInfo.ElementType.USERLIST;
		// USERLIST requires both PROPERTY and LENGTHPROPERTY, along with NAME and geometry, 7
		// required attributes in all.
		required = new ElementInfo.ElementAttribute[7];
		required[0] = ElementInfo.ElementAttribute.NAME;
		required[1] = ElementInfo.ElementAttribute.PROPERTY;
		required[2] = ElementInfo.ElementAttribute.LENGTHPROPERTY;
		required[3] = ElementInfo.ElementAttribute.TOP;
		required[4] = ElementInfo.ElementAttribute.LEFT;
		required[5] = ElementInfo.ElementAttribute.WIDTH;
		required[6] = ElementInfo.ElementAttribute.HEIGHT;
		
		
		// load the optional attributes
		
		optional = new ElementInfo.ElementAttribute[4];
		optional[0] = ElementInfo.ElementAttribute.AUTO_MOVE;
		optional[1] = ElementInfo.ElementAttribute.AUTO_SIZE;
		optional[2] = ElementInfo.ElementAttribute.TABINDEX;
		optional[3] = ElementInfo.ElementAttribute.TOOLTIP;
		// USERLIST gets 7 required and 4 optional attributes, 11 entries.
		AttributeDictionary.loadAttribs(tempType, required, optional);
		
		/////////////////
		// CONTROLGROUP
		/////////////////
		
		// load the required attributes
		
		tempType = ElementInfo.ElementType.CONTROLGROUP;
		// CONTROLGROUP requires NAME and geometry only, like the nine-entry types.
		required = new ElementInfo.ElementAttribute[5];
		required[0] = ElementInfo.ElementAttribute.NAME;
		required[1] = ElementInfo.ElementAttribute.TOP;
		required[2] = ElementInfo.ElementAttribute.LEFT;
		required[3] = ElementInfo.ElementAttribute.WIDTH;
		required[4] = ElementInfo.ElementAttribute.HEIGHT;
		
		
		// load the optional attributes
		
		optional = new ElementInfo.ElementAttribute[5];
		optional[0] = ElementInfo.ElementAttribute.AUTO_MOVE;
		optional[1] = ElementInfo.ElementAttribute.AUTO_SIZE;
		optional[2] = ElementInfo.ElementAttribute.H_ALIGN;
		optional[3] = ElementInfo.ElementAttribute.V_ALIGN;
		optional[4] = ElementInfo.ElementAttribute.BORDER;
		// CONTROLGROUP gets 5 required and 5 optional attributes, 10 entries: alignment and BORDER
		// are optional, while TABINDEX and TOOLTIP are in neither list.
		AttributeDictionary.loadAttribs(tempType, required, optional);
		
		/////////////////
		// FORM
		/////////////////
		
		// load the required attributes
		
		tempType = ElementInfo.ElementType.FORM;
		// FORM is the root in getChildTypes and has no TOP or LEFT, since only its size is given;
		// CAPTION is required here.
		required = new ElementInfo.ElementAttribute[4];
		required[0] = ElementInfo.ElementAttribute.NAME;
		required[1] = ElementInfo.ElementAttribute.WIDTH;
		required[2] = ElementInfo.ElementAttribute.HEIGHT;
		required[3] = ElementInfo.ElementAttribute.CAPTION;
		
		
		// load the optional attributes
		
		optional = new ElementInfo.ElementAttribute[1];
		optional[0] = ElementInfo.ElementAttribute.SIZABLE;
		
		// FORM gets 4 required attributes and SIZABLE as its single optional one, 5 entries.
		AttributeDictionary.loadAttribs(tempType, required, optional);
		
		/////////////////
		// PROPERTYSHEET
		/////////////////
		
		// load the required attributes
		
		tempType = ElementInfo.ElementType.PROPERTYSHEET;
		// PROPERTYSHEET is the only type without NAME; it requires geometry plus POSITION.
		required = new ElementInfo.ElementAttribute[5];
		required[0] = ElementInfo.ElementAttribute.TOP;
		required[1] = ElementInfo.ElementAttribute.LEFT;
		required[2] = ElementInfo.ElementAttribute.WIDTH;
		required[3] = ElementInfo.ElementAttribute.HEIGHT;
		required[4] = ElementInfo.ElementAttribute.POSITION;
		
		
		// load the optional attributes
		
		optional = new ElementInfo.ElementAttribute[0];
		
		// The zero-length optional array makes the optional loop in loadAttribs run zero times, so
		// PROPERTYSHEET's table holds just its 5 required entries.
		AttributeDictionary.loadAttribs(tempType, required, optional);
		
		/////////////////
		// PROPERTYPAGE
		/////////////////
		
		// load the required attributes
		
		tempType = ElementInfo.ElementType.PROPERTYPAGE;
		// PROPERTYPAGE, like FORM, has no TOP or LEFT; NAME, CAPTION, WIDTH and HEIGHT are
		// required.
		required = new ElementInfo.ElementAttribute[4];
		required[0] = ElementInfo.ElementAttribute.NAME;
		required[1] = ElementInfo.ElementAttribute.CAPTION;
		required[2] = ElementInfo.ElementAttribute.WIDTH;
		required[3] = ElementInfo.ElementAttribute.HEIGHT;
		
		
		// load the optional attributes
		
		optional = new ElementInfo.ElementAttribute[1];
		optional[0] = ElementInfo.ElementAttribute.TOOLTIP;
		
		// PROPERTYPAGE gets 4 required entries plus TOOLTIP as optional, 5 entries.
		AttributeDictionary.loadAttribs(tempType, required, optional);
		
		/////////////////
		// IMAGE
		/////////////////
		
		// load the required attributes
		
		tempType = ElementInfo.ElementType.IMAGE;
		// IMAGE requires IMAGEDATA and CONTENT_TYPE besides NAME and the four geometry attributes.
		required = new ElementInfo.ElementAttribute[7];
		required[0] = ElementInfo.ElementAttribute.NAME;
		required[1] = ElementInfo.ElementAttribute.IMAGEDATA;
		required[2] = ElementInfo.ElementAttribute.CONTENT_TYPE;
		required[3] = ElementInfo.ElementAttribute.TOP;
		required[4] = ElementInfo.ElementAttribute.LEFT;
		required[5] = ElementInfo.ElementAttribute.WIDTH;
		required[6] = ElementInfo.ElementAttribute.HEIGHT;
		
		
		// load the optional attributes
		
		optional = new ElementInfo.ElementAttribute[5];
		optional[0] = ElementInfo.ElementAttribute.TOOLTIP;
		optional[1] = ElementInfo.ElementAttribute.AUTO_SIZE;
		optional[2] = ElementInfo.ElementAttribute.AUTO_MOVE;
		optional[3] = ElementInfo.ElementAttribute.WIDTH;
		optional[4] = ElementInfo.ElementAttribute.HEIGHT;
		
		AttributeDictionary.loadAttribs(tempType, required, optional);
	}
	
	/// <summary>
	/// @design internal method to load the attributes in
	/// the hash table keyed off of the type
	/// </summary>
	private static void  loadAttribs(ElementInfo.ElementType type, ElementInfo.ElementAttribute[] required, ElementInfo.ElementAttribute[] optional)
	{
		// A fresh table is built on every call, and the final put into m_AttribsByTypes replaces
		// any table already stored for the type, so calling this again for a type rebuilds its
		// table instead of merging into it.
		java.util.Hashtable attribs = new java.util.Hashtable();
		
		// load the required attributes
		for (int i = 0; i < required.Length; i++)
		{
			// Required attributes are stored with the flag true, keyed by the attribute value
			// itself rather than its tag text.
			ElementAttributeInfo attrib = new ElementAttributeInfo(required[i], true);
			attribs.put(required[i], attrib);
		}
		// load the optional attributes
		for (int i = 0; i < optional.Length; i++)
		{
			// Optional attributes are stored with the flag false. They are put after the required
			// ones, so an attribute given in both arrays keeps only its optional entry.
			ElementAttributeInfo attrib = new ElementAttributeInfo(optional[i], false);
			attribs.put(optional[i], attrib);
		}
		
		// put the hash table in the hash table
		AttributeDictionary.m_AttribsByTypes.put(type, attribs);
	}
	/// <summary>
	/// Every field and lookup is static, so an instance carries no state; callers use the class
	/// directly.
	/// </summary>
	[com.ms.vjsharp.cor.JavaFlags(0)]
	public AttributeDictionary()
	{
	}
	
	/// <summary>Creates and returns a shallow copy of this object.
	/// </summary>
	/// <returns> a clone of this instance.
	/// </returns>
	/// <throws>  CloneNotSupportedException  if the object's class does not
	/// support the <code>Cloneable</code> interface.
	/// </throws>
	[com.ms.vjsharp.cor.JavaFlags(4227076)]
	[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	public virtual object MemberwiseClone()
	{
		// The copy returned comes from base.MemberwiseClone. The class declares only static
		// fields, so the copy holds no state of its own.
		ObjectImpl.clone(this);
		return base.MemberwiseClone();
	}
	
	/// <summary>Returns a string representation of the object: the class name,
	/// an at-sign and the hexadecimal hash code.
	/// </summary>
	/// <returns> a string representation of the object.
	/// </returns>
	[com.ms.vjsharp.cor.JavaFlags(4227073)]
	public override string ToString()
	{
		// With no instance fields, the text identifies only the object, not any layout data.
		return ObjectImpl.jloToString(this);
	}
}
}
