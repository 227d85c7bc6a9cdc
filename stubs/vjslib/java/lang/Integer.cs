// Stand-in for the `vjslib` runtime's java.lang.Integer, on System.Int32.
using System.Globalization;

namespace java.lang
{
	/// <summary>An immutable boxed int; equal and hashed by value. No instances are cached.</summary>
	public sealed class Integer : Number, global::System.IComparable
	{
		private readonly int value;

		public Integer(int value)
		{
			this.value = value;
		}

		public Integer(string s) : this(parseInt(s, 10))
		{
		}

		public override int intValue() { return value; }
		public override long longValue() { return value; }
		public override double doubleValue() { return value; }

		public override bool Equals(object obj)
		{
			return obj is Integer && ((Integer)obj).value == value;
		}

		public override int GetHashCode()
		{
			return value;
		}

		public override string ToString()
		{
			return toString(value);
		}

		public int compareTo(Integer another)
		{
			return value < another.value ? -1 : (value == another.value ? 0 : 1);
		}

		public int CompareTo(object obj)
		{
			return compareTo((Integer)obj);
		}

		public static string toString(int i)
		{
			return i.ToString(CultureInfo.InvariantCulture);
		}

		public static string toHexString(int i)
		{
			return toUnsignedString(i, 4);
		}

		private static string toUnsignedString(int i, int shift)
		{
			return Long.toUnsignedString(unchecked((uint)i), shift);
		}

		/// <summary>Decimal digits with an optional leading '-'; anything else is a NumberFormatException.</summary>
		public static int parseInt(string s)
		{
			return parseInt(s, 10);
		}

		public static int parseInt(string s, int radix)
		{
			long result = Long.parse(s, radix, int.MinValue, int.MaxValue);
			return (int)result;
		}

		public static Integer valueOf(string s)
		{
			return new Integer(parseInt(s, 10));
		}
	}
}
