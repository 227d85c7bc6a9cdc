// Stand-in for the `vjslib` runtime's java.lang.Long, on System.Int64.
using System.Globalization;
using System.Text;

namespace java.lang
{
	/// <summary>An immutable boxed long; equal and hashed by value.</summary>
	public sealed class Long : Number, global::System.IComparable
	{
		private const string digits = "0123456789abcdefghijklmnopqrstuvwxyz";

		private readonly long value;

		public Long(long value)
		{
			this.value = value;
		}

		public override int intValue() { return unchecked((int)value); }
		public override long longValue() { return value; }
		public override double doubleValue() { return value; }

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
	}
}
