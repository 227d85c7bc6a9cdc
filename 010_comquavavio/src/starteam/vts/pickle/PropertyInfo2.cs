using System;
using System.IO;
using java.io;
using java.lang;
using java.util;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.quavavio.starteam;
using com.quavavio.starteam.vts.comm;
namespace com.quavavio.starteam.vts.pickle {
	/// <summary> PUBLIC: Instances of this class represent PropertyInfo descriptors.
	/// </summary>
	
	public class PropertyInfo2
	{
		public int m_ID = -1;
		public int m_eType = 0;

		public string m_internalName;
		private TranslationCache m_tcache;
		public int m_classID = -1;
		public Variant m_default = new Variant();
		public int m_flags = 0;
		public Enum[] m_rawEnums = null;
		public int m_nSize = 0;

		internal virtual TranslationCache getTranslationCache()
		{
			return m_tcache;
		}

		public virtual void setTranslationCache(TranslationCache cache)
		{
			m_tcache = cache;
		}

		/// <summary>
		/// This does a linear search by code and returns the first match. It returns null when
		/// there are no enums or no match.
		/// </summary>
		internal virtual Enum getEnumForCode(int code)
		{
			if (m_rawEnums == null)
				return null;
			for (int i = 0; i < m_rawEnums.Length; i++)
			{
				Enum e = m_rawEnums[i];
				if (code == e.m_code)
					return e;
			}
			return null;
		}

		internal virtual PropertyInfo2 copy()
		{
			PropertyInfo2 r = new PropertyInfo2();
			r.m_ID = m_ID;
			// This assumes m_tcache is set; a descriptor with no translation cache cannot be
			// copied.
			r.m_tcache = m_tcache.copy();
			r.m_internalName = m_internalName;
			r.m_classID = m_classID;
			r.m_eType = m_eType;
			r.m_nSize = m_nSize;
			r.m_flags = m_flags;
			// m_default is shared between the copy and the original, not copied, while each Enum
			// is copied separately.
			r.m_default = m_default;
			if (m_rawEnums != null)
			{
				int count = m_rawEnums.Length;
				Enum[] rawEnums;
				int i;
				if (count < 0)
					throw new java.lang.NegativeArraySizeException();
				rawEnums = new Enum[count];
				for (i = 0; i < count; ++i)
				{
					rawEnums[i] = m_rawEnums[i].copy();
				}
				r.m_rawEnums = rawEnums;
			}
			return r;
		}

		/// <summary> Test that two PropertyInfo2 instances represent the same
		/// property.
		/// </summary>
		
		public virtual bool isEqualTo(PropertyInfo2 d)
		{
			// Null fields compare equal only to null. Enum arrays must match in length and element
			// order, so the same values in a different order are not equal.
			if (d == null)
				return false;
			if (m_ID != d.m_ID || m_classID != d.m_classID || m_eType != d.m_eType || m_nSize != d.m_nSize || m_flags != d.m_flags)
				return false;

			if (!TranslationCache.areEqual(m_tcache, d.m_tcache))
				return false;

			if (m_internalName != null)
			{
				if (!StringImpl.equals(m_internalName, d.m_internalName))
					return false;
			}
			else if (d.m_internalName != null)
				return false;
			if (m_default != null)
			{
				if (!m_default.Equals(d.m_default))
					return false;
			}
			else if (d.m_default != null)
				return false;
			int lhsnull;
			if (m_rawEnums != null)
			{
				lhsnull = 0;
			}
			else
			{
				lhsnull = 1;
			}
			int rhsnull;
			if (d.m_rawEnums != null)
			{
				rhsnull = 0;
			}
			else
			{
				rhsnull = 1;
			}
			if (lhsnull != rhsnull)
				return false;
			if (m_rawEnums != null)
			{
				int i = m_rawEnums.Length;
				if (i != d.m_rawEnums.Length)
					return false;
				for (int j = 0; j < i; j++)
				{
					if (!m_rawEnums[j].isEqualTo(d.m_rawEnums[j]))
						return false;
				}
			}
			return true;
		}

		/// <summary> Get the display name.
		/// </summary>
		
		public virtual string getDisplayName()
		{
			// The display name comes from the translation cache, so m_tcache must be set before
			// calling this or ToString.
			return m_tcache.getDisplayName();
		}

		/// <summary> Convert this object into a string.
		/// </summary>
		
        public override string ToString()
        {
            string sNewline = java.lang.System.getProperty("line.separator");
            StringBuffer buf = new StringBuffer();
            buf.append(ObjectImpl.jloToString(this) + sNewline);
            buf.append(" ID: " + m_ID + sNewline);
            buf.append(" Name: " + m_tcache.getDisplayName() + sNewline);
            buf.append(" InternalName: " + m_internalName + sNewline);
            buf.append(" Type: " + m_eType + sNewline);
            buf.append(" Size: " + m_nSize + sNewline);
            return buf.ToString();
        }
		
		/// <summary> This method knows how to read the PropertyInfo object from
		/// a Command stream.  This method must be coded such that
		/// it reads the object in exactly how the other end of the
		/// stream wrote it.
		///
		/// </summary>
		/// <param name="store">The input stream to read this object from.
		///
		/// </param>
		/// <returns> The newly created PropertyInfo object returned from the server
		///
		/// </returns>
		/// <exception cref="java.io.IOException">   if something bad happens.  The actual
		/// exceptions thrown are sub-classes such as
		/// EOFException, ConnectException, etc.
		///
		/// </exception>
		[JavaThrownExceptions("1;java/io/IOException;")]
		internal static PropertyInfo2 read(Command store, int flag)
		{
			PropertyInfo2 ret = new PropertyInfo2();
			ret.readGuts(store, flag);
			return ret;
		}
		
		/// <summary> This method knows how to read a property list Command stream.
		///
		/// </summary>
		/// <param name="cmd">The input stream to read this object from.
		///
		/// </param>
		/// <returns> The newly created array of PropertyInfo2 objects returned
		/// from the server
		///
		/// </returns>
		/// <exception cref="java.io.IOException">   if something bad happens.  The actual
		/// exceptions thrown are sub-classes such as
		/// EOFException, ConnectException, etc.
		///
		/// </exception>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public static PropertyInfo2[] readPropertyList(Command cmd, int flag)
		{
			int count = cmd.readInt();
			PropertyInfo2 property;
			PropertyInfo2[] propertyList;
			int i;
			if (count < 0)
				throw new java.lang.NegativeArraySizeException();
			propertyList = new PropertyInfo2[count];
			for (i = 0; i < count; ++i)
			{
				property = read(cmd, flag);
				propertyList[i] = property;
			}
			return propertyList;
		}
		
		/// <summary> This method knows how to read the contents of the PropertyInfo that
		/// is stored in the Command stream.  This method is separated from
		/// read() because it's needed by sub-classes that need to read
		/// the guts but not construct a new object.
		///
		/// </summary>
		/// <param name="store">The input stream to read this object from.
		///
		/// </param>
		/// <exception cref="java.io.IOException">   if something bad happens.  The actual
		/// exceptions thrown are sub-classes such as
		/// EOFException, ConnectException, etc.
		///
		/// </exception>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void readGuts(Command store, int flag)
		{
			m_ID = store.readInt();
			// The translation cache sits second in the wire order, between the ID and the internal
			// name, and its layout depends on flag.
			m_tcache = TranslationCache.read(store, flag);
			m_internalName = store.readString();
			m_classID = store.readInt();
			m_eType = store.readInt();
			m_nSize = store.readInt();
			m_flags = store.readInt();
			m_default = Variant.read(store);
			// Only type 2 (enumerated) carries an enum list. For every other type, m_rawEnums
			// stays null.
			m_rawEnums = null;
			if (m_eType == 2)
			{
				int count = store.readInt();

				int i;
				if (count < 0)
					throw new java.lang.NegativeArraySizeException();
				m_rawEnums = new Enum[count];
				for (i = 0; i < count; i++)
				{
					// Each enum record is read as id, code, translation cache, flags, and
					// writeGuts emits the same order.
					int id = store.readInt();
					int code = store.readInt();
					TranslationCache tc = TranslationCache.read(store, flag);
					int eflags = store.readInt();
					m_rawEnums[i] = new Enum(id, code, tc, eflags);
				}
			}
		}
		
		/// <summary> This method knows how to write the PropertyInfo object to a
		/// Command stream.  This method must be coded such that it
		/// writes the object in exactly how the other end of the stream
		/// will expect it.
		///
		/// </summary>
		/// <param name="store">The output stream to write this object to.
		///
		/// </param>
		/// <exception cref="java.io.IOException">   if something bad happens.  The actual
		/// exceptions thrown are sub-classes such as
		/// EOFException, ConnectException, etc.
		///
		/// </exception>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void writeGuts(Command store, PropertyInfo2 old)
		{
			store.writeInt(m_ID);
			// Each translation cache is written relative to the matching one in old, so old must
			// be non-null even for new properties.
			m_tcache.write(store, old.m_tcache);
			store.writeString(m_internalName);
			store.writeInt(m_classID);
			store.writeInt(m_eType);
			store.writeInt(m_nSize);
			store.writeInt(m_flags);
			m_default.writeGuts(store);
			if (m_eType == 2)
			{
				int count = m_rawEnums.Length;

				store.writeInt(count);
				for (int i = 0; i < count; i++)
				{
					Enum e = m_rawEnums[i];
					store.writeInt(e.m_id);
					store.writeInt(e.m_code);
					// Old enums are matched by code rather than position, so reordering does not
					// pair a cache with the wrong baseline. A new code gets a null baseline.
					Enum oldEnum = old.getEnumForCode(e.m_code);
					TranslationCache oldTC = oldEnum != null?oldEnum.getTranslationCache():null;
					e.getTranslationCache().write(store, oldTC);
					store.writeInt(e.m_flags);
				}
			}
		}
		
		/// <summary>
		/// Fields keep their initializers: ID and class ID start at -1 and the default is an empty
		/// Variant.
		/// </summary>
		public PropertyInfo2()
		{
		}

		/// <summary> The methods required for being clone-able.  Because Object.clone()
		/// is a protected member, our object must redefine this method
		/// and increase the visibility so that other objects can call
		/// the clone method on us.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(32772)]
		protected internal new virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
