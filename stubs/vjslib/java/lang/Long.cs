// Stand-in for the `vjslib` runtime's java.lang.Long, on System.Int64.
using System.Globalization;
using System.Text;

namespace java.lang
{
	/// <summary>An immutable boxed long; equal and hashed by value.</summary>
	public sealed class Long : Number, global::System.IComparable
	{
		public const long MIN_VALUE = long.MinValue;
		public const long MAX_VALUE = long.MaxValue;

		private const string digits = "0123456789abcdefghijklmnopqrstuvwxyz";

		private readonly long value;

		public Long(long value)
		{
			this.value = value;
		}

		public Long(string s) : this(parseLong(s, 10))
		{
		}

		public override int intValue() { return unchecked((int)value); }
		public override long longValue() { return value; }
		public override float floatValue() { return value; }
		public override double doubleValue() { return value; }

		public bool equals(object obj)
		{
			return Equals(obj);
		}

		public override bool Equals(object obj)
		{
			return obj is Long && ((Long)obj).value == value;
		}

		/// <summary>Java's hash: the two halves xor-ed.</summary>
		public int hashCode()
		{
			return unchecked((int)(value ^ (long)((ulong)value >> 32)));
		}

		public override int GetHashCode()
		{
			return hashCode();
		}

		public string toString()
		{
			return ToString();
		}

		public override string ToString()
		{
			return toString(value);
		}

		public int compareTo(Long another)
		{
			return value < another.value ? -1 : (value == another.value ? 0 : 1);
		}

		public int CompareTo(object obj)
		{
			return compareTo((Long)obj);
		}

		public static string toString(long i)
		{
			return i.ToString(CultureInfo.InvariantCulture);
		}

		public static string toString(long i, int radix)
		{
			if (radix < 2 || radix > 36)
				radix = 10;
			if (radix == 10)
				return toString(i);
			if (i == 0)
				return "0";
			StringBuilder sb = new StringBuilder(66);
			bool negative = i < 0;
			// Work on the negative value so that MIN_VALUE needs no special case.
			if (!negative)
				i = -i;
			while (i != 0)
			{
				sb.Insert(0, digits[(int)-(i % radix)]);
				i /= radix;
			}
			if (negative)
				sb.Insert(0, '-');
			return sb.ToString();
		}

		public static string toHexString(long i)
		{
			return toUnsignedString(unchecked((ulong)i), 4);
		}

		public static string toOctalString(long i)
		{
			return toUnsignedString(unchecked((ulong)i), 3);
		}

		public static string toBinaryString(long i)
		{
			return toUnsignedString(unchecked((ulong)i), 1);
		}

		internal static string toUnsignedString(ulong i, int shift)
		{
			if (i == 0)
				return "0";
			StringBuilder sb = new StringBuilder(64);
			ulong mask = (1UL << shift) - 1;
			while (i != 0)
			{
				sb.Insert(0, digits[(int)(i & mask)]);
				i >>= shift;
			}
			return sb.ToString();
		}

		public static long parseLong(string s)
		{
			return parseLong(s, 10);
		}

		public static long parseLong(string s, int radix)
		{
			return parse(s, radix, long.MinValue, long.MaxValue);
		}

		public static Long valueOf(string s)
		{
			return new Long(parseLong(s, 10));
		}

		public static Long valueOf(long l)
		{
			return new Long(l);
		}

		/// <summary>Java's parse: an optional '-', then at least one digit of the radix; the value must fit in [min, max].</summary>
		internal static long parse(string s, int radix, long min, long max)
		{
			if (s == null)
				throw new NumberFormatException("null");
			if (radix < 2 || radix > 36)
				throw new NumberFormatException("radix " + radix + " out of range");
			int i = 0, len = s.Length;
			bool negative = false;
			if (len > 0 && s[0] == '-')
			{
				negative = true;
				i++;
			}
			if (i >= len)
				throw new NumberFormatException("For input string: \"" + s + "\"");
			// Accumulate negatively, as Java does, so that the most negative value fits.
			long result = 0;
			long limit = negative ? min : -max;
			for (; i < len; i++)
			{
				int d = Character.digit(s[i], radix);
				if (d < 0)
					throw new NumberFormatException("For input string: \"" + s + "\"");
				long next;
				try
				{
					next = checked(result * radix - d);
				}
				catch (global::System.OverflowException)
				{
					throw new NumberFormatException("For input string: \"" + s + "\"");
				}
				if (next < limit)
					throw new NumberFormatException("For input string: \"" + s + "\"");
				result = next;
			}
			return negative ? result : -result;
		}

		internal static long decode(string nm, long min, long max)
		{
			if (nm == null)
				throw new NullPointerException();
			int index = 0;
			bool negative = false;
			if (nm.StartsWith("-", global::System.StringComparison.Ordinal))
			{
				negative = true;
				index = 1;
			}
			int radix = 10;
			if (string.CompareOrdinal(nm, index, "0x", 0, 2) == 0 || string.CompareOrdinal(nm, index, "0X", 0, 2) == 0)
			{
				radix = 16;
				index += 2;
			}
			else if (string.CompareOrdinal(nm, index, "#", 0, 1) == 0)
			{
				radix = 16;
				index++;
			}
			else if (string.CompareOrdinal(nm, index, "0", 0, 1) == 0 && nm.Length > index + 1)
			{
				radix = 8;
				index++;
			}
			string body = nm.Substring(index);
			if (body.StartsWith("-", global::System.StringComparison.Ordinal))
				throw new NumberFormatException("Negative sign in wrong position");
			return parse(negative ? "-" + body : body, radix, min, max);
		}
	}
}
