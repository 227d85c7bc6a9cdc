/*
 * Describes one property of a Type: its ID, value type code, flags, default, enumerated values and
 * localized names. These are read from a Property_Data object held through CacheRef, while the
 * owner Type, the dependents and the client method are stored on the Property itself. Translations
 * load lazily, through the owner Type when the server supports custom translations and built
 * locally otherwise. coerce converts values against a class chosen by type code, areValuesEqual
 * compares them and getDisplayValue renders them, resolving object IDs through other types'
 * catalogs.
 */
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavavio.util;
using com.quavavio.starteam.names;
using enum_t = com.quavavio.starteam.vts.pickle.Enum;
namespace com.quavavio.starteam {

    //////////////////////////////////////////////////////
    // class Property extends CacheRef
    //////////////////////////////////////////////////////
    public partial class Property : CacheRef
    {
        /// <summary>
        /// Wraps existing property data; initFields() resets fields before the owner is assigned.
        /// </summary>
        [JavaFlags(0)]
		internal Property(Type owner, Property_Data data) : base(data)
		{
			// The base class handles storing the object.
			Property property = this;
			// The fields are reset before the owner is assigned, because initFields clears m_type
			// and would otherwise wipe out the owner.
			property.initFields();
			this.m_type = owner;
		}

		/// <summary>
		/// Builds a property from separate parts. The base receives null, then a PropertyInfo2
		/// filled from the arguments is installed as the cached object. Its size is fixed at 0, so
		/// getMaxLength reports 0 for properties made this way.
		/// </summary>
		[JavaFlags(0)]
		internal Property(Type owner, int id, int flags, string name, Translations trans, int typeCode, int classID, com.quavavio.starteam.vts.pickle.Variant defaultValue, enum_t[] enums) : base(null)
		{
			Property property = this;
			property.initFields();
			this.m_type = owner;
			com.quavavio.starteam.vts.pickle.PropertyInfo2 info2 = new com.quavavio.starteam.vts.pickle.PropertyInfo2();
			info2.m_ID = id;
			info2.m_flags = flags;
			info2.m_internalName = name;
			info2.setTranslationCache(new com.quavavio.starteam.vts.pickle.TranslationCache(trans));
			info2.m_eType = typeCode;
			info2.m_classID = classID;
			info2.m_default = defaultValue;
			info2.m_rawEnums = enums;
			info2.m_nSize = 0;
			this.setCachedObject(new Property_Data(info2));
		}

		[JavaFlags(0)]
		internal virtual Property_Data getData()
		{
			return (Property_Data) this.getCachedObject();
		}

		/// <summary>
		/// Takes on newer data for the same property. ID, name, type code and value class ID are
		/// compared, and each mismatch is reported through Assert.internalError with both values.
		/// The cached data object is then taken from newProp, while this instance keeps its owner
		/// type, dependents and client method.
		/// </summary>
		[JavaFlags(0)]
		internal virtual void refreshFrom(Property newProp)
		{
			if (this.getID() != newProp.getID())
			{
				Assert.internalError("Property.refreshFrom(), getID()=" + this.getID() + ", newProp.getID()" + newProp.getID());
			}
			if (!StringImpl.equals(this.getName(), newProp.getName()))
			{
				Assert.internalError("Property.refreshFrom(), getName()=" + this.getName() + ", newProp.getName()" + newProp.getName());
			}
			if (this.getTypeCode() != newProp.getTypeCode())
			{
				Assert.internalError("Property.refreshFrom(), getTypeCode()=" + this.getTypeCode() + ", newProp.getTypeCode()" + newProp.getTypeCode());
			}
			if (this.getClassIDOfValue() != newProp.getClassIDOfValue())
			{
				Assert.internalError("Property.refreshFrom(), getClassIDOfValue()=" + this.getClassIDOfValue() + ", newProp.getClassIDOfValue()" + newProp.getClassIDOfValue());
			}
			this.setCachedObject(newProp.getCachedObject());
		}

		[JavaFlags(0)]
		internal virtual com.quavavio.starteam.vts.pickle.PropertyInfo2 getRawImplementation()
		{
			return this.getData().getData();
		}

		public virtual Type getType()
		{
			return this.m_type;
		}

		[JavaFlags(0)]
		internal virtual void setType(Type owner)
		{
			this.m_type = owner;
		}

		/// <summary>
		/// getEnumForCode throws RuntimeException for a property whose type code is not 2. A code
		/// that no entry carries leads to the IllegalArgumentException below.
		/// </summary>
		public virtual string getEnumDisplayName(int code)
		{
			Property property = this;
			enum_t entry = this.getEnumForCode(code);
			if (entry != null)
			{
				// Only the local translation route runs here, not the Type-level caching that
				// getEnumTranslations uses.
				property.cacheOldTranslationsIfNeeded();
				return entry.getDisplayName();
			}
			string formatKey = ResIDs.INVALID_ENUM_CODE_FMT;
			object[] args = new object[2];
			args[0] = new java.lang.Integer(code);
			args[1] = this.getName();
			throw new java.lang.IllegalArgumentException(Res.formatKey(formatKey, args));
		}

		/// <summary>
		/// Returns a copy, so callers can change it without touching the cached entry. If the entry
		/// still has no translations after caching, the result is null.
		/// </summary>
		public virtual Translations getEnumTranslations(int code)
		{
			Property property = this;
			enum_t entry = this.getEnumForCode(code);
			if (entry != null)
			{
				property.cacheTranslationsIfNeeded();
				// The entry is looked up again after caching, so its translations come from the
				// enum array the data holds at that point.
				entry = this.getEnumForCode(code);
				if (entry != null)
				{
					Translations translations = entry.getTranslationCache().getTranslations();
					return translations?.copy();
				}
			}
			string formatKey = ResIDs.INVALID_ENUM_CODE_FMT;
			object[] args = new object[2];
			args[0] = new java.lang.Integer(code);
			args[1] = this.getName();
			throw new java.lang.IllegalArgumentException(Res.formatKey(formatKey, args));
		}

		public virtual bool getEnumDisabled(int code)
		{
			enum_t entry = this.getEnumForCode(code);
			if (entry != null)
			{
				return entry.isDisabled();
			}
			string formatKey = ResIDs.INVALID_ENUM_CODE_FMT;
			object[] args = new object[2];
			args[0] = new java.lang.Integer(code);
			args[1] = this.getName();
			throw new java.lang.IllegalArgumentException(Res.formatKey(formatKey, args));
		}

		/// <summary>
		/// Searches the enum entries one by one by m_code and returns the first match, or null when
		/// none matches. Properties whose type code is not 2 throw instead of returning null.
		/// </summary>
		[JavaFlags(0)]
		internal virtual enum_t getEnumForCode(int code)
		{
			if (this.getTypeCode() == 2)
			{
				enum_t[] enums = this.getData().getEnums();
				int len = enums.Length;
				for (int i = 0; i < len; i++)
				{
					enum_t entry = enums[i];
					if (code == entry.m_code)
					{
						return entry;
					}
				}
			}
			else
			{
				string formatKey = ResIDs.INVALID_ENUM_PROPERTY_FMT;
				object[] args = new object[1];
				args[0] = this.getName();
				throw new java.lang.RuntimeException(Res.formatKey(formatKey, args));
			}
			return null;
		}

		/// <summary>
		/// Codes come back in stored order. Example: entries with codes 5, 1 and 9 give {5, 1, 9}.
		/// </summary>
		public virtual int[] getEnumValues()
		{
			if (this.getTypeCode() != 2)
			{
				string formatKey = ResIDs.INVALID_ENUM_PROPERTY_FMT;
				object[] args = new object[1];
				args[0] = this.getName();
				throw new java.lang.RuntimeException(Res.formatKey(formatKey, args));
			}
			enum_t[] enums = this.getData().getEnums();
			int count = enums.Length;
			int[] codes = new int[count];
			for (int i = 0; i < count; i++)
			{
				codes[i] = enums[i].m_code;
			}
			return codes;
		}

		public virtual EnumeratedValue[] getEnumeratedValues()
		{
			// The XOR with true inverts the flag. An entry whose isDisabled() is true becomes a
			// value with enabled set to false, and the reverse.
			bool invert = true;
			Property property = this;
			if (this.getTypeCode() != 2)
			{
				string formatKey = ResIDs.INVALID_ENUM_PROPERTY_FMT;
				object[] args = new object[1];
				args[0] = this.getName();
				throw new java.lang.RuntimeException(Res.formatKey(formatKey, args));
			}
			// Translations are cached first because each entry's translations are copied below and
			// must already be present.
			property.cacheTranslationsIfNeeded();
			enum_t[] enums = this.getData().getEnums();
			int count = enums.Length;
			EnumeratedValue[] values = new EnumeratedValue[count];
			for (int i = 0; i < count; i++)
			{
				enum_t entry = enums[i];
				Translations translations = entry.getTranslationCache().getTranslations().copy();
				values[i] = new EnumeratedValue(entry.m_code, translations);
				values[i].setEnabled(entry.isDisabled() ^ invert);
			}
			return values;
		}

		public override int getID()
		{
			return this.getData().getID();
		}

		public virtual string getName()
		{
			return this.getData().getInternalName();
		}

		public virtual string getDisplayName()
		{
			Property property = this;
			property.cacheOldTranslationsIfNeeded();
			return this.getData().getDisplayName();
		}

		/// <summary>
		/// Covers only the property's own translations. Enum entries are checked separately.
		/// </summary>
		[JavaFlags(0)]
		internal virtual bool hasCachedTranslations()
		{
			if (this.getData().getTranslations() == null)
			{
				return false;
			}
			return true;
		}

		private bool serverHasCustomTranslations()
		{
			return this.getType().getServer().getSupportedFeatures().hasCustomTranslations();
		}

		/// <summary>
		/// Chooses the caching route. The owner Type does the work when the server reports custom
		/// translation support; otherwise the local fallback below runs.
		/// </summary>
		private void cacheTranslationsIfNeeded()
		{
			Property property = this;
			if (property.serverHasCustomTranslations())
			{
				this.getType().cacheTranslationsIfNeeded(this);
			}
			else
			{
				property.cacheOldTranslationsIfNeeded();
			}
		}

		/// <summary>
		/// Local fallback, used only when the server lacks custom translations. If none are cached,
		/// it builds the property's translations from its display name. For enumerated properties
		/// that are not client-calculated, it fills each enum entry lacking translations from the
		/// entry's code and fall-back name. Entries that already have translations are left as they
		/// are, so repeated calls add nothing.
		/// </summary>
		private void cacheOldTranslationsIfNeeded()
		{
			Property property = this;
			if (!property.serverHasCustomTranslations())
			{
				if (!this.hasCachedTranslations())
				{
					string displayName = this.getData().getDisplayName();
					Translations translations = NameUtils.getLocalizedPropertyName(this, displayName);
					this.getData().getData().setTranslationCache(new com.quavavio.starteam.vts.pickle.TranslationCache(translations));
				}
				if (!this.isClientCalculated() && this.getTypeCode() == 2)
				{
					enum_t[] enums = this.getData().getEnums();
					int len = enums.Length;
					for (int i = 0; i < len; i++)
					{
						enum_t entry = enums[i];
						if (entry.getTranslationCache().getTranslations() == null)
						{
							int code = entry.m_code;
							string fallBack = entry.getTranslationCache().getFallBack();
							Translations enumTranslations = NameUtils.getLocalizedEnumName(this, code, fallBack);
							entry.setTranslationCache(new com.quavavio.starteam.vts.pickle.TranslationCache(enumTranslations));
						}
					}
				}
			}
		}

		public virtual Translations getTranslations()
		{
			Property property = this;
			// Client-calculated properties skip caching and return their data's translations as
			// they are.
			if (this.isClientCalculated())
			{
				return this.getData().getTranslations().copy();
			}
			property.cacheTranslationsIfNeeded();
			// Returns a copy so callers cannot change the cached translations.
			return this.getData().getTranslations().copy();
		}

		public virtual int getTypeCode()
		{
			return this.getData().getType();
		}

		public virtual int getClassIDOfValue()
		{
			return this.getData().getClassID();
		}

		public virtual int getMaxLength()
		{
			return this.getData().getSize();
		}

		public virtual object getDefaultValue()
		{
			return this.getData().getDefault().getData();
		}

		public virtual bool isStored()
		{
			return this.getData().isStored();
		}

		public virtual bool isCalculated()
		{
			return this.getData().isCalculated();
		}

		public virtual bool isHeader()
		{
			return this.getData().isHeader();
		}

		public virtual bool isSysDefined()
		{
			return this.getData().isSysDefined();
		}

		public virtual bool isUserDefined()
		{
			return this.getData().isUserDefined();
		}

		public virtual bool isClientCalculated()
		{
			return this.getData().isClientCalculated();
		}

		public virtual bool isServerCalculated()
		{
			return this.getData().isServerCalculated();
		}

		public virtual bool isGenericCalculated()
		{
			return this.getData().isGenericCalculated();
		}

		public virtual bool isPrimaryDescriptor()
		{
			return this.getData().isPrimaryDescriptor();
		}

		public virtual bool isDescriptor()
		{
			return this.getData().isDescriptor();
		}

		public virtual bool isUserModifiable()
		{
			return this.getData().isUserModifiable();
		}

		public virtual bool isAdvanced()
		{
			return this.getData().isAdvanced();
		}

		public virtual bool isDisabled()
		{
			return this.getData().isDisabled();
		}

		public virtual bool isRestricted()
		{
			return this.getData().isRestricted();
		}

		public virtual bool isUserCustomized()
		{
			return this.getData().isUserCustomized();
		}

		public virtual bool isRequired()
		{
			return this.getData().isRequired();
		}

		public virtual bool isTimeTruncated()
		{
			return this.getData().isTimeTruncated();
		}

		public virtual bool isViewSpecific()
		{
			return this.getData().isViewSpecific();
		}

		public virtual bool isRevisionIndependent()
		{
			return this.getData().isRevisionIndependent();
		}

		/// <summary>
		/// Tests the object against the class that PROPERTY_TYPE_CLASSES holds for this property's
		/// type code.
		/// </summary>
		public virtual bool isInstance(object @object)
		{
			return PROPERTY_TYPE_CLASSES[this.getTypeCode()].isInstance(@object);
		}

		[JavaFlags(0)]
		internal virtual void setDependentProperties(Property[] props)
		{
			// A null list is stored as an empty array, so m_dependents stays non-null.
			if (props == null)
			{
				Property property = this;
				property.m_dependents = new Property[0];
			}
			else
			{
				this.m_dependents = props;
			}
		}

		/// <summary>
		/// Returns a new copy so callers cannot change this property's dependency list.
		/// </summary>
		public virtual Property[] getDependentProperties()
		{
			int length = this.m_dependents.Length;
			Property[] copy = new Property[length];
			java.lang.System.arraycopy(this.m_dependents, 0, copy, 0, this.m_dependents.Length);
			return copy;
		}

		/// <summary>
		/// Flattens the given properties and everything they depend on, directly or through others,
		/// into one array without duplicates. The order is depth-first: each property is followed
		/// by its unseen dependents before the next input. Example: inputs {A, C}, where A depends
		/// on B and B depends on A, give {A, B, C}; the cycle stops because A has already been
		/// seen.
		/// </summary>
		public static Property[] resolveAllDependencies(Property[] props)
		{
			java.util.Hashtable hashtable = new java.util.Hashtable();
			java.util.Vector vector = new java.util.Vector();
			Property.resolveDependencies(hashtable, vector, props);
			int count = vector.size();
			Property[] resolved = new Property[count];
			vector.copyInto(resolved);
			return resolved;
		}

		private static void resolveDependencies(java.util.Hashtable seen, java.util.Vector result, Property[] props)
		{
			for (int i = 0; i < props.Length; i++)
			{
				Property property = props[i];
				// The hashtable is keyed on the Property objects themselves. Each one is marked
				// before the recursion, which stops both cycles and repeats.
				if (seen.get(property) == null)
				{
					seen.put(property, property);
					result.addElement(property);
					Property.resolveDependencies(seen, result, property.m_dependents);
				}
			}
		}

		[JavaThrownExceptions("1;java/lang/ClassCastException;")]
		public virtual object coerce(object value)
		{
			string name = this.getName();
			java.lang.Class clazz = PROPERTY_TYPE_CLASSES[this.getTypeCode()];
			return Property.coerce(name, value, clazz);
		}

		/// <summary>
		/// Returns the value unchanged if it is already an instance of desired. Otherwise only
		/// these conversions are tried: Byte or Short to Integer, any Number to Double, Date to
		/// OLEDate, and int[] to sbyte[] or sbyte[] to int[] through ByteOrder. Anything else ends
		/// in a ClassCastException naming the property, the value's class and the desired class.
		/// Example: Short 7 requested as Integer becomes Integer 7, while a String requested as
		/// Integer throws.
		/// </summary>
		[JavaFlags(8)]
		[JavaThrownExceptions("1;java/lang/ClassCastException;")]
		internal static object coerce(string strName, object value, java.lang.Class desired)
		{
			if (value == null)
			{
				// A null value is reported through Assert.nullArgument before any type test.
				Assert.nullArgument("Object");
			}
			if (desired.isInstance(value))
			{
				return value;
			}
			if (desired == java.lang.Class.FromType(typeof(java.lang.Integer)))
			{
				if (value is java.lang.Byte)
				{
					return new java.lang.Integer(((java.lang.Byte)value).intValue());
				}
				if (value is java.lang.Short)
				{
					return new java.lang.Integer(((java.lang.Short)value).intValue());
				}
			}
			else if (desired == java.lang.Class.FromType(typeof(java.lang.Double)))
			{
				if (value is java.lang.Number)
				{
					return new java.lang.Double(((java.lang.Number)value).doubleValue());
				}
			}
			else if (desired == java.lang.Class.FromType(typeof(OLEDate)))
			{
				if (value is java.util.Date)
				{
					return new OLEDate((java.util.Date)value);
				}
			}
			else if (desired == java.lang.Class.FromType(typeof(sbyte[])))
			{
				if (value is int[])
				{
					return ByteOrder.intArrayToByteArray((int[])value);
				}
			}
			else if (desired == java.lang.Class.FromType(typeof(int[])) && value is sbyte[])
			{
				return ByteOrder.byteArrayToIntArray((sbyte[])value);
			}
			string formatKey = ResIDs.PROPERTY_CANNOT_CONVERT_VALUE_OF_TYPE_FMT;
			object[] args = new object[3];
			args[0] = strName;
			args[1] = ObjectImpl.getClass(value).getName();
			args[2] = desired.getName();
			throw new java.lang.ClassCastException(Res.formatKey(formatKey, args));
		}

		public override string ToString()
		{
			return this.getName();
		}

		public virtual string toDebugString()
		{
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
			string lineSeparator = java.lang.System.getProperty("line.separator");
			stringBuffer.append("Property:");
			stringBuffer.append(lineSeparator + "   id: " + this.getID());
			stringBuffer.append(lineSeparator + "   name: " + this.getName());
			stringBuffer.append(lineSeparator + "   display name: " + this.getDisplayName());
			stringBuffer.append(lineSeparator + "   type: " + this.getTypeCode());
			stringBuffer.append(lineSeparator + "   class ID: " + this.getClassIDOfValue());
			stringBuffer.append(lineSeparator + "   default: " + this.getData().getDefault());
			stringBuffer.append(lineSeparator);
			return stringBuffer.ToString();
		}

		[JavaFlags(0)]
		internal virtual void setMethod(java.lang.reflect.Method m)
		{
			this.m_clientMethod = m;
		}

		/// <summary>
		/// The copy shares this property's Property_Data object but gets its own copy of the
		/// dependents array.
		/// </summary>
		public virtual Property copy()
		{
			Property property = new Property(this.m_type, this.getData());
			property.m_clientMethod = this.m_clientMethod;
			property.m_dependents = this.getDependentProperties();
			return property;
		}

		/// <summary>
		/// Two properties match when their owner types share a class ID, their data objects compare
		/// equal and their dependents carry the same IDs. Dependents are matched by ID in any
		/// order, so {4, 7} and {7, 4} are equal, while lists of different lengths never match.
		/// </summary>
		public virtual bool isEqualTo(Property property)
		{
			bool result = false;
			if (property == null)
			{
				return false;
			}
			if (property.getType().getClassID() != this.getType().getClassID())
			{
				return false;
			}
			// Translations are loaded on both sides first, so both data objects are compared with
			// their translations filled in.
			this.getTranslations();
			property.getTranslations();
			if (!property.getData().isEqualTo(this.getData()))
			{
				return false;
			}
			if ((property.m_dependents == null) != (this.m_dependents == null))
			{
				return false;
			}
			if (property.m_dependents.Length != this.m_dependents.Length)
			{
				return false;
			}
			for (int i = 0; i < property.m_dependents.Length; i++)
			{
				int id = property.m_dependents[i].getID();
				result = false;
				for (int j = 0; j < this.m_dependents.Length; j++)
				{
					if (this.m_dependents[j].getID() == id)
					{
						result = true;
						break;
					}
				}
				if (!result)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Delegates to the data object, so copies that share the same Property_Data also share
		/// this index.
		/// </summary>
		[JavaFlags(0)]
		internal virtual int getCacheIndex()
		{
			return this.getData().getCacheIndex();
		}

		[JavaFlags(0)]
		internal virtual void setCacheIndex(int index)
		{
			this.getData().setCacheIndex(index);
		}

		/// <summary>
		/// Null equals only null. Two int arrays, or two sbyte arrays, are compared element by
		/// element, so separate arrays {1, 2} and {1, 2} are equal. Any other pair falls back to
		/// Equals.
		/// </summary>
		public static bool areValuesEqual(object v1, object v2)
		{
			bool v1IsNull = false;
			if (v1 == null)
				v1IsNull = true;
			bool v2IsNull = false;
			if (v2 == null)
				v2IsNull = true;
			if (v1IsNull != v2IsNull)
			{
				return false;
			}
			if (v1IsNull == true)
			{
				return true;
			}
			if (v1 is int[] && v2 is int[])
			{
				return Property.areValuesEqual((int[])v1, (int[])v2);
			}
			if (v1 is sbyte[] && v2 is sbyte[])
			{
				return Property.areValuesEqual((sbyte[])v1, (sbyte[])v2);
			}
			return v1.Equals(v2);
		}

		private static bool areValuesEqual(int[] v1, int[] v2)
		{
			if (v1.Length != v2.Length)
			{
				return false;
			}
			for (int i = 0; i < v1.Length; i++)
			{
				if (v1[i] != v2[i])
				{
					return false;
				}
			}
			return true;
		}

		private static bool areValuesEqual(sbyte[] v1, sbyte[] v2)
		{
			if (v1.Length != v2.Length)
			{
				return false;
			}
			for (int i = 0; i < v1.Length; i++)
			{
				if (v1[i] != v2[i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Coerces the value to this property's class, then formats it by type code. Codes 3 and 10
		/// look up the integer as an ID in the catalog of the USER or VIEW type, giving an empty
		/// string for -1. Code 2 uses the enum display name and code 7 formats a date. Codes 9 and
		/// 11 print array elements in brackets. Codes 1, 5, 6 and 8 format the value directly. Any
		/// other code is reported through Assert.internalError and yields null.
		/// </summary>
		public virtual string getDisplayValue(object value)
		{
			Property property = this;
			value = this.coerce(value);
			Server server = this.getType().getServer();
			int typeCode = this.getTypeCode();
			switch (typeCode)
			{
				case 3:
				{
					int user = ((java.lang.Integer)value).intValue();
					string result = "";
					if (user != -1)
					{
						string userTypeName = server.getTypeNames().USER;
						result = ObjectImpl.toString(server.typeForName(userTypeName).getCatalog().getPrimaryDescriptor(user));
					}
					return result;
				}
				case 4:
				{
					int objectID = ((java.lang.Integer)value).intValue();
					// -2 is shown as the next-build text only when this property points to the
					// LABEL type. Otherwise it is handled as an ordinary ID.
					if (objectID == -2 && this.getClassIDOfValue() == server.typeForName(server.getTypeNames().LABEL).getClassID())
					{
						return Res.getString(ResIDs.NEXT_BUILD);
					}
					string result = "";
					if (objectID != -1)
					{
						Type t = server.typeForClassID(this.getClassIDOfValue());
						Catalog catalog = t.getCatalog();
						// An ID missing from the catalog is refreshed on its own before its
						// descriptor is read.
						if (!catalog.hasID(objectID))
						{
							Catalog catalog_ = catalog;
							int[] ids = new int[1];
							ids[0] = objectID;
							catalog_.refreshIDs(ids);
						}
						// The target type's primary descriptor property formats the descriptor
						// value, so the display recurses one level into that type.
						Property prop = property.getPrimaryDescriptor(t);
						if (prop == null)
						{
							Assert.internalError("Property.getDisplayValue(), primary=null, typecode=" + typeCode);
						}
						else
						{
							object display = catalog.getPrimaryDescriptor(objectID);
							return prop.getDisplayValue(display);
						}
					}
					return result;
				}
				case 10:
				{
					int viewID = ((java.lang.Integer)value).intValue();
					string result = "";
					if (viewID != -1)
					{
						string viewTypeName = server.getTypeNames().VIEW;
						result = ObjectImpl.toString(server.typeForName(viewTypeName).getCatalog().getPrimaryDescriptor(viewID));
					}
					return result;
				}
				case 2:
				{
					int code = ((java.lang.Integer)value).intValue();
					return this.getEnumDisplayName(code);
				}
				case 7:
				{
					OLEDate date = (OLEDate)value;
					// A date whose double value is 0.0 is shown as an empty string. Time-truncated
					// properties use the date-only format.
					if (date.getDoubleValue() != 0.0)
					{
						if (this.isTimeTruncated())
						{
							return Property.s_LOCAL_DATE_FORMAT.format(date);
						}
						return Property.s_LOCAL_DATE_TIME_FORMAT.format(date);
					}
					return "";
				}
				case 9:
				{
					sbyte[] elts = (sbyte[])value;
					// The capacity assumes three characters per byte, and the buffer grows as
					// needed. appendHex writes each byte.
					java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer(elts.Length * 3);
					stringBuffer.append("[");
					for (int i = 0; i < elts.Length; i++)
					{
						if (i != 0)
						{
							stringBuffer.append(" ");
						}
						this.appendHex(elts[i], stringBuffer);
					}
					stringBuffer.append("]");
					return stringBuffer.ToString();
				}
				case 11:
				{
					int[] elts = (int[])value;
					java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer(elts.Length * 4);
					stringBuffer.append("[");
					for (int j = 0; j < elts.Length; j++)
					{
						if (j != 0)
						{
							stringBuffer.append(" ");
						}
						// Example: {1, 22} prints as [1 22], and an empty array prints as [].
						stringBuffer.append(java.lang.Integer.toString(elts[j]));
					}
					stringBuffer.append("]");
					return stringBuffer.ToString();
				}
				case 1:
				case 5:
				case 6:
					{
						// MessageFormat with a single {0} formats numbers and dates in the default
						// locale's style, and other values with toString.
						string format = "{0}";
						object[] args = new object[1];
						args[0] = value;
						return java.text.MessageFormat.format(format, args);
					}

			    case 8:
			        // Code 8 uses plain toString.
			        return ObjectImpl.toString(value);
			}
			Assert.internalError("Property.getDisplayValue(), typecode=" + typeCode);
			return null;
		}

		/// <summary>
		/// Returns the first property of t flagged as a primary descriptor, or null when there is
		/// none.
		/// </summary>
		private Property getPrimaryDescriptor(Type t)
		{
			Property[] properties = t.getProperties();
			for (int i = 0; i < properties.Length; i++)
			{
				if (properties[i].isPrimaryDescriptor())
				{
					return properties[i];
				}
			}
			return null;
		}

		/// <summary>
		/// Leaves m_dependents as an empty array, so later length checks, copies and the recursion
		/// in resolveDependencies never see null.
		/// </summary>
		[JavaFlags(32770)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void initFields()
		{
			this.m_type = null;
			this.m_clientMethod = null;
			Property property = this;
			property.m_dependents = new Property[0];
		}
    }
}
