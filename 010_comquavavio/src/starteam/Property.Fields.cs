// Fields and members of the partial classes in Property.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;

	public partial class Property
	{
		// Value class of each property type code: 1 integer, 2 enumerated, 3 user ID, 4 object
		// ID, 5 real, 6 currency, 7 date/time, 8 text, 9 binary, 10 view ID, 11 ID array.
		internal static readonly java.lang.Class[] PROPERTY_TYPE_CLASSES = new java.lang.Class[] {
			java.lang.Class.FromType(typeof(object)),
			java.lang.Class.FromType(typeof(java.lang.Integer)),
			java.lang.Class.FromType(typeof(java.lang.Integer)),
			java.lang.Class.FromType(typeof(java.lang.Integer)),
			java.lang.Class.FromType(typeof(java.lang.Integer)),
			java.lang.Class.FromType(typeof(java.lang.Double)),
			java.lang.Class.FromType(typeof(java.lang.Double)),
			java.lang.Class.FromType(typeof(OLEDate)),
			java.lang.Class.FromType(typeof(string)),
			java.lang.Class.FromType(typeof(sbyte[])),
			java.lang.Class.FromType(typeof(java.lang.Integer)),
			java.lang.Class.FromType(typeof(int[])) };

		// Formats of the date and date-time values shown by getDisplayValue.
		internal static readonly OLEDateFormat s_LOCAL_DATE_FORMAT = OLEDateFormat.getLocalDateInstance();
		internal static readonly OLEDateFormat s_LOCAL_DATE_TIME_FORMAT = OLEDateFormat.getLocalDateTimeInstance();

		/// <summary>
		/// Appends a byte as two lower-case hex digits.
		/// </summary>
		private void appendHex(sbyte b, java.lang.StringBuffer buffer)
		{
			int value = b & 0xFF;
			buffer.append("0123456789abcdef"[value >> 4]);
			buffer.append("0123456789abcdef"[value & 0xF]);
		}

		/// <summary>
		/// The value of a client-calculated property for an item: the item method set with
		/// setMethod is called, and a primitive result is boxed the J# way, as an Integer,
		/// Double or Boolean (a long becomes an Integer for an integer property).
		/// </summary>
		internal virtual object calculate(Item item)
		{
			if (m_clientMethod == null)
			{
				Assert.internalError("Property.calculate(), method=null, name=" + getName());
				return null;
			}
			object value = m_clientMethod.invoke(item, new object[0]);
			if (value is int)
			{
				return new java.lang.Integer((int)value);
			}
			if (value is long)
			{
				long l = (long)value;
				if (PROPERTY_TYPE_CLASSES[getTypeCode()] == java.lang.Class.FromType(typeof(java.lang.Integer)))
				{
					return new java.lang.Integer((int)l);
				}
				return new java.lang.Long(l);
			}
			if (value is double)
			{
				return new java.lang.Double((double)value);
			}
			if (value is bool)
			{
				// An enumerated (integer) property computed by a boolean method holds 0 or 1.
				if (PROPERTY_TYPE_CLASSES[getTypeCode()] == java.lang.Class.FromType(typeof(java.lang.Integer)))
				{
					return new java.lang.Integer((bool)value ? 1 : 0);
				}
				return new java.lang.Boolean((bool)value);
			}
			return value;
		}
		internal Type m_type;
		internal Property[] m_dependents;
		internal java.lang.reflect.Method m_clientMethod;
	}

}
