/*
 * Holds one typed value (int, double, OLE date, string, signed byte array or int ID array) as a
 * type code in m_eType beside a boxed object in m_data, and moves it to and from a Command stream.
 * Each typed getter checks the code before casting, so the two fields must always agree. writeGuts
 * emits the type int and then the value, which is the order readGuts and read consume. gobbleType
 * skips a value without keeping it, and readData and writeValue handle bare values whose type the
 * caller tracks. compare, Equals and GetHashCode give ordering and equality over the same codes,
 * while the static compare works on raw boxed values chosen by runtime class.
 */
using System;

namespace com.quavavio.starteam.vts.pickle
{
	using com.quavavio.starteam.vts.comm;
	using com.quavavio.util;

	public class Variant
	{
		/// <summary>
		/// These codes go on the wire as an int through writeType and come back through readGuts,
		/// so their values must not change; the getters pass the same numbers 1 to 6 as literals to
		/// validateType.
		/// </summary>
		public const int UNKNOWN = 0;
		public const int LONG = 1;
		public const int DOUBLE = 2;
		public const int TIME = 3;
		public const int TEXT = 4;
		public const int BINARY = 5;
		public const int IDARRAY = 6;
		/// <summary>
		/// Runtime classes that the static compare checks by identity to pick a branch for raw
		/// values.
		/// </summary>
		private static java.lang.Class LONG_CLASS;
		private static java.lang.Class DOUBLE_CLASS;
		private static java.lang.Class TIME_CLASS;
		private static java.lang.Class TEXT_CLASS;
		private static java.lang.Class BINARY_CLASS;
		private static java.lang.Class IDARRAY_CLASS;
		/// <summary>
		/// Shared factory that readData asks for boxed ints, so decoded LONG values come from it
		/// rather than from new Integer.
		/// </summary>
		private static IntegerFactory m_Integers;
		/// <summary>
		/// One zero date and one zero double are handed out for every 0.0 read by readData, so
		/// several Variants may hold the same instance.
		/// </summary>
		private static OLEDate m_zeroDate;
		private static java.lang.Double m_zeroDouble;
		/// <summary>
		/// UNKNOWN goes with a null m_data; every other code fixes which cast the getters apply to
		/// m_data.
		/// </summary>
		private int m_eType = UNKNOWN;
		private object m_data = null;

		// The lost static initialiser: the shared integer factory, the zero values and the value
		// classes compare() tells apart.
		static Variant()
		{
			LONG_CLASS = java.lang.Class.FromType(typeof(java.lang.Integer));
			DOUBLE_CLASS = java.lang.Class.FromType(typeof(java.lang.Double));
			TIME_CLASS = java.lang.Class.FromType(typeof(OLEDate));
			TEXT_CLASS = java.lang.Class.FromType(typeof(string));
			BINARY_CLASS = java.lang.Class.FromType(typeof(sbyte[]));
			IDARRAY_CLASS = java.lang.Class.FromType(typeof(int[]));
			m_Integers = IntegerFactory.getStandardInstance();
			m_zeroDate = new OLEDate(0.0);
			m_zeroDouble = new java.lang.Double(0.0);
		}

		public Variant()
		{
			this.m_eType = UNKNOWN;
			this.m_data = null;
		}

		/// <summary>
		/// Picks a constructor by runtime type: null gives an UNKNOWN Variant, a Variant is copied
		/// deeply, and any other type throws IllegalArgumentException naming that type.
		/// </summary>
		internal static Variant createVariant(object value)
		{
			if (value == null)
			{
				return new Variant();
			}
			if (value is java.lang.Integer)
			{
				return new Variant(((java.lang.Integer) value).intValue());
			}
			if (value is java.lang.Double)
			{
				return new Variant(((java.lang.Double) value).doubleValue());
			}
			if (value is OLEDate)
			{
				return new Variant((OLEDate) value);
			}
			if (value is string)
			{
				return new Variant((string) value);
			}
			if (value is sbyte[])
			{
				return new Variant((sbyte[]) value);
			}
			if (value is int[])
			{
				return new Variant((int[]) value);
			}
			if (value is Variant)
			{
				return new Variant((Variant) value);
			}
			string typeName = value.GetType().ToString();
			string format = ResIDs.TYPE_NOT_SUPPORTED_FMT;
			object[] messageArgs = new object[1];
			messageArgs[0] = typeName;
			string message = Res.formatKey(format, messageArgs);
			throw new java.lang.IllegalArgumentException(message);
		}

		public Variant(int lValue)
		{
			this.m_eType = LONG;
			this.m_data = new java.lang.Integer(lValue);
		}

		public Variant(double fValue)
		{
			this.m_eType = DOUBLE;
			this.m_data = new java.lang.Double(fValue);
		}

		/// <summary>
		/// The caller's object is kept by reference, not copied, and the array constructors below
		/// do the same, so later changes to the argument show through getData.
		/// </summary>
		public Variant(OLEDate time)
		{
			this.m_eType = TIME;
			this.m_data = time;
		}

		public Variant(string str)
		{
			this.m_eType = TEXT;
			this.m_data = str;
		}

		public Variant(sbyte[] array)
		{
			this.m_eType = BINARY;
			this.m_data = array;
		}

		public Variant(int[] array)
		{
			this.m_eType = IDARRAY;
			this.m_data = array;
		}

		/// <summary>
		/// Copy constructor: numbers and dates are re-boxed, byte and ID arrays are copied element
		/// by element so source and copy share no array, and strings are shared because they are
		/// immutable; an UNKNOWN source leaves m_data null.
		/// </summary>
		public Variant(Variant aVariant)
		{
			this.m_eType = aVariant.getType();
			switch (this.m_eType)
			{
				case LONG:
				{
					this.m_data = new java.lang.Integer(aVariant.getLong());
					return;
				}
				case DOUBLE:
				{
					this.m_data = new java.lang.Double(aVariant.getDouble());
					return;
				}
				case TIME:
				{
					this.m_data = new OLEDate(aVariant.getTime());
					return;
				}
				case TEXT:
				{
					this.m_data = aVariant.getString();
					return;
				}
				case BINARY:
				{
					sbyte[] b = aVariant.getBytes();
					sbyte[] bytesCopy = new sbyte[b.Length];
					b.CopyTo(bytesCopy, 0);
					this.m_data = bytesCopy;
					return;
				}
				case IDARRAY:
				{
					int[] iDArray = aVariant.getIDArray();
					int[] idsCopy = new int[iDArray.Length];
					iDArray.CopyTo(idsCopy, 0);
					this.m_data = idsCopy;
					return;
				}
			}
		}

		internal virtual Variant copy()
		{
			return new Variant(this);
		}

		public virtual object getData()
		{
			return this.m_data;
		}

		/// <summary>
		/// Same per-type copying as the copy constructor, but it overwrites this instance, so
		/// existing references to it see the new value.
		/// </summary>
		public virtual void copy(Variant aVariant)
		{
			this.m_eType = aVariant.getType();
			switch (this.m_eType)
			{
				case LONG:
				{
					this.m_data = new java.lang.Integer(aVariant.getLong());
					break;
				}
				case DOUBLE:
				{
					this.m_data = new java.lang.Double(aVariant.getDouble());
					break;
				}
				case TIME:
				{
					this.m_data = new OLEDate(aVariant.getTime());
					break;
				}
				case TEXT:
				{
					this.m_data = aVariant.getString();
					break;
				}
				case BINARY:
				{
					sbyte[] b = aVariant.getBytes();
					sbyte[] bytesCopy = new sbyte[b.Length];
					b.CopyTo(bytesCopy, 0);
					this.m_data = bytesCopy;
					break;
				}
				case IDARRAY:
				{
					int[] iDArray = aVariant.getIDArray();
					int[] idsCopy = new int[iDArray.Length];
					iDArray.CopyTo(idsCopy, 0);
					this.m_data = idsCopy;
					break;
				}
			}
		}

		/// <summary>
		/// Throws when the type codes differ. LONG and the arrays return a raw difference whose
		/// sign alone matters, DOUBLE and TIME return -1, 0 or 1, and TEXT uses ordinal order,
		/// lower-cased first when ignoreCase is set.
		/// </summary>
		public virtual int compare(Variant aSrc, bool ignoreTime, bool ignoreCase)
		{
			if (aSrc.m_eType != this.m_eType)
			{
				throw new java.lang.RuntimeException(Res.getString(ResIDs.COMPARE_DIFFERENT_TYPES));
			}
			switch (this.m_eType)
			{
				case LONG:
				{
					// For example, 7 against 3 gives 4, not 1, so callers must test only the sign.
					return this.getLong() - aSrc.getLong();
				}
				case DOUBLE:
				{
					double difference = this.getDouble() - aSrc.getDouble();
					if (difference > 0.0)
					{
						return 1;
					}
					if (difference == 0.0)
					{
						return 0;
					}
					return -1;
				}
				case TIME:
				{
					double difference;
					if (ignoreTime)
					{
						// Truncating both OLE dates to whole days drops the time of day: 45000.25
						// against 45000.75 gives 45000 - 45000 = 0, which counts as equal.
						difference = com.ms.vjsharp.util.Utilities.doubleToLong(this.getTime().getDoubleValue()) - com.ms.vjsharp.util.Utilities.doubleToLong(aSrc.getTime().getDoubleValue());
					}
					else
					{
						difference = this.getTime().getDoubleValue() - aSrc.getTime().getDoubleValue();
					}
					if (difference > 0.0)
					{
						return 1;
					}
					if (difference == 0.0)
					{
						return 0;
					}
					return -1;
				}
				case TEXT:
				{
					if (ignoreCase)
					{
						return string.CompareOrdinal(this.getString().ToLower(), aSrc.getString().ToLower());
					}
					return string.CompareOrdinal(this.getString(), aSrc.getString());
				}
				case BINARY:
				{
					return compare(this.getBytes(), aSrc.getBytes());
				}
				case IDARRAY:
				{
					return compare(this.getIDArray(), aSrc.getIDArray());
				}
			}
			// Reached for UNKNOWN; internalError always throws, so the return below never runs.
			Assert.internalError(new System.Text.StringBuilder().Append("Variant.compare(), m_eType=").Append(this.m_eType).ToString());
			return 0;
		}

		/// <summary>
		/// Length decides first, so {9} sorts before {1,2} (1 - 2 = -1) whatever the contents;
		/// equal lengths compare signed elements, so byte 0xFF (-1) sorts below 0x01.
		/// </summary>
		private static int compare(sbyte[] a, sbyte[] b)
		{
			if (a.Length != b.Length)
			{
				return a.Length - b.Length;
			}
			int length = a.Length;
			for (int i = 0; i < length; i++)
			{
				int difference = a[i] - b[i];
				if (difference != 0)
				{
					return difference;
				}
			}
			return 0;
		}

		private static int compare(int[] a, int[] b)
		{
			if (a.Length != b.Length)
			{
				return a.Length - b.Length;
			}
			int length = a.Length;
			for (int i = 0; i < length; i++)
			{
				int difference = a[i] - b[i];
				if (difference != 0)
				{
					return difference;
				}
			}
			return 0;
		}

		/// <summary>
		/// Works on bare boxed values such as getData returns, and throws unless both have the same
		/// runtime class. The flag order here is ignoreCase, then ignoreTime, which is the reverse
		/// of the instance compare.
		/// </summary>
		public static int compare(object a, object b, bool ignoreCase, bool ignoreTime)
		{
			if (com.ms.vjsharp.lang.ObjectImpl.getClass(a) != com.ms.vjsharp.lang.ObjectImpl.getClass(b))
			{
				throw new java.lang.RuntimeException(Res.getString(ResIDs.COMPARE_DIFFERENT_TYPES));
			}
			java.lang.Class aClass = com.ms.vjsharp.lang.ObjectImpl.getClass(a);
			if (aClass == LONG_CLASS)
			{
				return ((java.lang.Integer) a).intValue() - ((java.lang.Integer) b).intValue();
			}
			// Every non-double class is resolved inside this block (TIME, then arrays, then TEXT,
			// or an exception), so only doubles reach the subtraction at the bottom.
			if (aClass != DOUBLE_CLASS)
			{
				double timeDifference;
				if (aClass == TIME_CLASS)
				{
					timeDifference = 0.0;
					if (ignoreTime)
					{
						timeDifference = com.ms.vjsharp.util.Utilities.doubleToLong(((OLEDate) a).getDoubleValue()) - com.ms.vjsharp.util.Utilities.doubleToLong(((OLEDate) b).getDoubleValue());
					}
					else
					{
						timeDifference = ((OLEDate) a).getDoubleValue() - ((OLEDate) b).getDoubleValue();
					}
					if (timeDifference == 0.0)
					{
						return 0;
					}
					// The difference is known to be non-zero here, so <= 0.0 only matches negative
					// values.
					return (timeDifference <= 0.0) ? -1 : 1;
				}
				if (aClass != TEXT_CLASS)
				{
					if (aClass == BINARY_CLASS)
					{
						sbyte[] aBytes = (sbyte[]) a;
						sbyte[] bBytes = (sbyte[]) b;
						return compare(aBytes, bBytes);
					}
					if (aClass == IDARRAY_CLASS)
					{
						int[] aIDs = (int[]) a;
						int[] bIDs = (int[]) b;
						return compare(aIDs, bIDs);
					}
					string className = aClass.getName();
					string s = ResIDs.TYPE_NOT_SUPPORTED_FMT;
					object[] messageArgs = new object[1];
					messageArgs[0] = className;
					string message = Res.formatKey(s, messageArgs);
					throw new java.lang.IllegalArgumentException(message);
				}
				if (ignoreCase)
				{
					return string.CompareOrdinal(((string) a).ToLower(), ((string) b).ToLower());
				}
				return string.CompareOrdinal((string) a, (string) b);
			}
			double difference = ((java.lang.Double) a).doubleValue() - ((java.lang.Double) b).doubleValue();
			if (difference == 0.0)
			{
				return 0;
			}
			return (difference <= 0.0) ? -1 : 1;
		}

		public virtual int getType()
		{
			return this.m_eType;
		}

		/// <summary>
		/// Two Variants are equal only when compare, with both case and time of day significant,
		/// returns 0.
		/// </summary>
		public override bool Equals(object o)
		{
			if (!(o is Variant))
			{
				return false;
			}
			Variant aSrc = (Variant) o;
			return this.compare(aSrc, false, false) == 0;
		}

		/// <summary>
		/// Starts from the type code and adds one value per type, scaled by 37; for example, LONG 5
		/// gives 1 * 37 + 5 = 42. Arrays contribute only their length, so arrays that compare equal
		/// always hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			int hash = this.m_eType;
			switch (this.m_eType)
			{
				case LONG:
				{
					hash = hash * 37 + this.getLong();
					break;
				}
				case DOUBLE:
				{
					hash = hash * 37 + com.ms.vjsharp.util.Utilities.doubleToInt(this.getDouble());
					break;
				}
				case TIME:
				{
					hash = hash * 37 + (int) this.getTime().getLongValue();
					break;
				}
				case TEXT:
				{
					hash = hash * 37 + (this.getString()).GetHashCode();
					break;
				}
				case BINARY:
				{
					hash = hash * 37 + this.getBytes().Length;
					break;
				}
				case IDARRAY:
				{
					hash = hash * 37 + this.getIDArray().Length;
					break;
				}
			}
			return hash;
		}

		/// <summary>
		/// Each getter calls validateType first, so reading the wrong kind throws
		/// ClassCastException naming the expected type instead of failing inside the cast.
		/// </summary>
		public virtual int getLong()
		{
			this.validateType(1, "Integer");
			return ((java.lang.Integer) this.m_data).intValue();
		}

		public virtual double getDouble()
		{
			this.validateType(2, "Double");
			return ((java.lang.Double) this.m_data).doubleValue();
		}

		public virtual string getString()
		{
			this.validateType(4, "String");
			return (string) this.m_data;
		}

		public virtual OLEDate getTime()
		{
			this.validateType(3, "OLEDate");
			return (OLEDate) this.m_data;
		}

		public virtual sbyte[] getBytes()
		{
			this.validateType(5, "byte[]");
			return (sbyte[]) this.m_data;
		}

		public virtual int[] getIDArray()
		{
			this.validateType(6, "int[]");
			return (int[]) this.m_data;
		}

		private void validateType(int type, string strTypeName)
		{
			if (this.m_eType != type)
			{
				string formatKey = ResIDs.CLASS_CAST_EXCEPTION_FMT;
				object[] messageArgs = new object[1];
				messageArgs[0] = strTypeName;
				string message = Res.formatKey(formatKey, messageArgs);
				throw new java.lang.ClassCastException(message);
			}
		}

		/// <summary>
		/// Byte arrays print as lower-case hex, for example {-1, 16} gives "[0xff,0x10]", and ID
		/// arrays print as "[1,2]"; every other kind uses m_data's own ToString.
		/// </summary>
		public override string ToString()
		{
			if (this.m_eType == BINARY)
			{
				sbyte[] bytes = this.getBytes();
				int count = bytes.Length;
				System.Text.StringBuilder buffer = new System.Text.StringBuilder();
				buffer.Append("[");
				for (int i = 0; i < count; i++)
				{
					// The & 0xFF maps signed -1 to 255, so it prints as ff and not as a negative
					// number.
					buffer.Append(new System.Text.StringBuilder().Append("0x").Append((bytes[i] & 0xFF).ToString("x")).ToString());
					if (i == count - 1)
					{
						buffer.Append("]");
					}
					else
					{
						buffer.Append(",");
					}
				}
				return buffer.ToString();
			}
			if (this.m_eType == IDARRAY)
			{
				int[] iDArray = this.getIDArray();
				int count = iDArray.Length;
				System.Text.StringBuilder buffer = new System.Text.StringBuilder();
				buffer.Append("[");
				for (int j = 0; j < count; j++)
				{
					buffer.Append(iDArray[j]);
					if (j == count - 1)
					{
						buffer.Append("]");
					}
					else
					{
						buffer.Append(",");
					}
				}
				return buffer.ToString();
			}
			return this.m_data.ToString();
		}

		internal static Variant read(Command store)
		{
			Variant variant = new Variant();
			variant.readGuts(store);
			return variant;
		}

		/// <summary>
		/// Reads the type int before the value, matching writeGuts; readData returns null for a
		/// code outside 1 to 6.
		/// </summary>
		public virtual void readGuts(Command store)
		{
			this.m_eType = store.readInt();
			this.m_data = readData(store, this.m_eType);
		}

		/// <summary>
		/// Decodes one bare value of the given type from the stream. LONG comes from the shared
		/// integer factory, and a DOUBLE or TIME of 0.0 returns the shared zero instance instead of
		/// a new box.
		/// </summary>
		public static object readData(Command store, int type)
		{
			switch (type)
			{
				case LONG:
				{
					return m_Integers.get(store.readInt());
				}
				case DOUBLE:
				{
					double value = store.readDouble();
					return (value != 0.0) ? new java.lang.Double(value) : m_zeroDouble;
				}
				case TIME:
				{
					double time = store.readTime();
					return (time != 0.0) ? new OLEDate(time) : m_zeroDate;
				}
				case TEXT:
				{
					return store.readString();
				}
				case BINARY:
				{
					return store.readVariantBytes();
				}
				case IDARRAY:
				{
					return store.readVariantIDs();
				}
			}
			return null;
		}

		/// <summary>
		/// Must read exactly what readData would for the same type, or whatever follows in the
		/// stream is read out of step; an unknown type ends in internalError, which throws.
		/// </summary>
		public static void gobbleType(Command store, int type)
		{
			switch (type)
			{
				case LONG:
				{
					store.readInt();
					return;
				}
				case DOUBLE:
				{
					store.readDouble();
					return;
				}
				case TIME:
				{
					store.readTime();
					return;
				}
				case TEXT:
				{
					store.readString();
					return;
				}
				case BINARY:
				{
					store.readVariantBytes();
					return;
				}
				case IDARRAY:
				{
					store.readVariantIDs();
					return;
				}
			}
			Assert.internalError(new System.Text.StringBuilder().Append("Variant.gobbleType(), type=").Append(type).ToString());
		}

		/// <summary>
		/// Type first, then value, because readGuts reads them in that order.
		/// </summary>
		public virtual void writeGuts(Command store)
		{
			this.writeType(store);
			this.writeValue(store);
		}

		/// <summary>
		/// Writes the value without its type, for streams where the reader already knows the type
		/// and calls readData; an UNKNOWN Variant writes nothing.
		/// </summary>
		public virtual void writeValue(Command store)
		{
			switch (this.m_eType)
			{
				case LONG:
				{
					store.writeInt(this.getLong());
					break;
				}
				case DOUBLE:
				{
					store.writeDouble(this.getDouble());
					break;
				}
				case TIME:
				{
					store.writeTime(this.getTime().getDoubleValue());
					break;
				}
				case TEXT:
				{
					store.writeString(this.getString());
					break;
				}
				case BINARY:
				{
					store.writeVariantBytes(this.getBytes());
					break;
				}
				case IDARRAY:
				{
					store.writeVariantIDs(this.getIDArray());
					break;
				}
			}
		}

		public virtual void writeType(Command store)
		{
			store.writeInt(this.m_eType);
		}
	}
}
