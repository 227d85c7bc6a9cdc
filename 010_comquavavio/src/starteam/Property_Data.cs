/*
 * Wraps one PropertyInfo2 record as a cacheable property definition and answers questions about
 * it. The getters read fields straight from the record. Each is-method ORs the record's ID with
 * its flags and then tests one or more mask bits, so a bit set in either value counts. copy()
 * duplicates both this wrapper and the record beneath it. The cache index stays at -1 until
 * setCacheIndex assigns a slot.
 */
using System;

namespace com.quavavio.starteam
{
	public partial class Property_Data : Cacheable
	{
		public Property_Data(com.quavavio.starteam.vts.pickle.PropertyInfo2 data)
		{
			InitBlock();
			// InitBlock must run first because it resets m_data; the assignment here then replaces
			// that null.
			m_data = data;
		}
		internal override Object copy()
		{
			Property_Data newProperty = (Property_Data) base.copy();
			// The record is copied as well, so later setData calls or changes to the record on the
			// copy leave the original untouched.
			newProperty.m_data = (com.quavavio.starteam.vts.pickle.PropertyInfo2) m_data.copy();
			return newProperty;
		}
		internal override int getID()
		{
			return m_data.m_ID;
		}
		public override bool isEqualTo(Cacheable object_Renamed)
		{
			// Two properties are equal when their records match; a null argument or another
			// Cacheable subtype yields false.
			if (object_Renamed != null && object_Renamed is Property_Data)
			{
				Property_Data otherProperty = (Property_Data) object_Renamed;
				return m_data.isEqualTo(otherProperty.m_data);
			}
			return false;
		}
		public virtual bool isStored()
		{
			// This is the exact complement of isCalculated, because both test bit 1048576; for
			// example, a combined value of 1048576 makes this false and isCalculated true.
			return((getID() | getFlags()) & 1048576) == 0;
		}
		public virtual bool isCalculated()
		{
			return((getID() | getFlags()) & 1048576) != 0;
		}
		public virtual bool isHeader()
		{
			return((getID() | getFlags()) & 65536) != 0;
		}
		public virtual bool isSysDefined()
		{
			return((getID() | getFlags()) & 131072) != 0;
		}
		public virtual bool isUserDefined()
		{
			return((getID() | getFlags()) & 262144) != 0;
		}
		public virtual bool isClientCalculated()
		{
			// The mask 3145728 is 1048576 plus 2097152, and both bits must be set. As a result,
			// any property that reports client-calculated also reports isCalculated.
			return((getID() | getFlags()) & 3145728) == 3145728;
		}
		public virtual bool isServerCalculated()
		{
			// The mask 5242880 is 1048576 plus 4194304, so server-calculated likewise implies
			// isCalculated.
			return((getID() | getFlags()) & 5242880) == 5242880;
		}
		public virtual bool isGenericCalculated()
		{
			return((getID() | getFlags()) & 8388608) == 8388608;
		}
		public virtual bool isPrimaryDescriptor()
		{
			return((getID() | getFlags()) & 16777216) == 16777216;
		}
		public virtual bool isDescriptor()
		{
			return((getID() | getFlags()) & 33554432) == 33554432;
		}
		public virtual bool isUserModifiable()
		{
			return((getID() | getFlags()) & 67108864) == 67108864;
		}
		public virtual bool isAdvanced()
		{
			return((getID() | getFlags()) & 134217728) == 134217728;
		}
		public virtual bool isDisabled()
		{
			return((getID() | getFlags()) & 536870912) == 536870912;
		}
		public virtual bool isRestricted()
		{
			return((getID() | getFlags()) & 1073741824) == 1073741824;
		}
		public virtual bool isUserCustomized()
		{
			// int.MinValue is the sign bit, so this is true exactly when the combined value is
			// negative.
			return((getID() | getFlags()) & int.MinValue) == int.MinValue;
		}
		public virtual bool isRequired()
		{
			// The low masks 256, 512 and 1024 are tested against the same combined value as the
			// high ones, so they are affected by the ID too.
			return((getID() | getFlags()) & 256) == 256;
		}
		public virtual bool isTimeTruncated()
		{
			return((getID() | getFlags()) & 268435456) == 268435456;
		}
		public virtual bool isViewSpecific()
		{
			return((getID() | getFlags()) & 512) == 512;
		}
		public virtual bool isRevisionIndependent()
		{
			return((getID() | getFlags()) & 1024) == 1024;
		}
		internal virtual com.quavavio.starteam.vts.pickle.PropertyInfo2 getData()
		{
			return m_data;
		}
		internal virtual void  setData(com.quavavio.starteam.vts.pickle.PropertyInfo2 data)
		{
			m_data = data;
		}
		/// <summary>
		/// Stores the slot this property holds in its cache; getCacheIndex returns -1 until this is
		/// called.
		/// </summary>
		internal virtual void  setCacheIndex(int i)
		{
			m_cacheIndex = i;
		}
		public virtual int getType()
		{
			return m_data.m_eType;
		}
		public virtual String getDisplayName()
		{
			return m_data.getDisplayName();
		}
		public virtual Translations getTranslations()
		{
			return m_data.getTranslationCache().getTranslations();
		}
		public virtual String getInternalName()
		{
			return m_data.m_internalName;
		}
		public virtual int getClassID()
		{
			return m_data.m_classID;
		}
		internal virtual com.quavavio.starteam.vts.pickle.Variant getDefault()
		{
			return m_data.m_default;
		}
		public virtual int getFlags()
		{
			return m_data.m_flags;
		}
		public virtual com.quavavio.starteam.vts.pickle.Enum[] getEnums()
		{
			return m_data.m_rawEnums;
		}
		public virtual int getSize()
		{
			return m_data.m_nSize;
		}
		public virtual int getCacheIndex()
		{
			return m_cacheIndex;
		}
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private void  InitBlock()
		{
			m_data = null;
			m_cacheIndex = - 1;
		}
	}
}
