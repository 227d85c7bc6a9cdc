// Stand-in for the `vjslib` runtime's java.lang.Double, on System.Double.
using System.Globalization;

namespace java.lang
{
	/// <summary>An immutable boxed double. Equal when the bits are (so NaN equals NaN and 0.0 differs from -0.0), as in Java.</summary>
	public sealed class Double : Number, global::System.IComparable
	{
		public const double NaN = double.NaN;

		private readonly double value;

		public Double(double value)
		{
			this.value = value;
		}

		public override int intValue() { return com.ms.vjsharp.util.Utilities.doubleToInt(value); }
		public override long longValue() { return com.ms.vjsharp.util.Utilities.doubleToLong(value); }
		public override double doubleValue() { return value; }

		public override bool Equals(object obj)
		{
			return obj is Double && doubleToLongBits(((Double)obj).value) == doubleToLongBits(value);
		}

		public int hashCode()
		{
			long bits = doubleToLongBits(value);
			return unchecked((int)(bits ^ (long)((ulong)bits >> 32)));
		}

		public override int GetHashCode()
		{
			return hashCode();
		}

		public override string ToString()
		{
			return toString(value);
		}

		public int compareTo(Double another)
		{
			if (value < another.value)
				return -1;
			if (value > another.value)
				return 1;
			long a = doubleToLongBits(value), b = doubleToLongBits(another.value);
			return a == b ? 0 : (a < b ? -1 : 1);
		}

		public int CompareTo(object obj)
		{
			return compareTo((Double)obj);
		}

		/// <summary>The bits of the value, every NaN folded into the one canonical NaN.</summary>
		public static long doubleToLongBits(double value)
		{
			if (double.IsNaN(value))
				return 0x7ff8000000000000L;
			return global::System.BitConverter.DoubleToInt64Bits(value);
		}

		public static double longBitsToDouble(long bits)
		{
			return global::System.BitConverter.Int64BitsToDouble(bits);
		}

		/// <summary>Java's text of a double: "NaN", "Infinity", plain digits with at least one decimal between 10^-3 and 10^7, else d.dddE[-]n.</summary>
		public static string toString(double d)
		{
			if (double.IsNaN(d))
				return "NaN";
			if (double.IsPositiveInfinity(d))
				return "Infinity";
			if (double.IsNegativeInfinity(d))
				return "-Infinity";
			if (d == 0)
				return 1 / d < 0 ? "-0.0" : "0.0";
			double abs = global::System.Math.Abs(d);
			string r = d.ToString("R", CultureInfo.InvariantCulture);
			if (abs >= 1e-3 && abs < 1e7)
			{
				if (r.IndexOf('E') >= 0)
					r = d.ToString("0.####################", CultureInfo.InvariantCulture);
				return r.IndexOf('.') < 0 ? r + ".0" : r;
			}
			// Scientific: the shortest round-trip digits as d.ddd, exponent without '+' or leading zeros.
			string abstext = abs.ToString("R", CultureInfo.InvariantCulture);
			int e = abstext.IndexOf('E');
			string number = e >= 0 ? abstext.Substring(0, e) : abstext;
			int exponentPart = e >= 0 ? int.Parse(abstext.Substring(e + 1), CultureInfo.InvariantCulture) : 0;
			int point = number.IndexOf('.');
			string intPart = point < 0 ? number : number.Substring(0, point);
			string digits = intPart + (point < 0 ? "" : number.Substring(point + 1));
			int lead = 0;
			while (lead < digits.Length - 1 && digits[lead] == '0')
				lead++;
			int exponent = intPart.Length + exponentPart - lead - 1;
			digits = digits.Substring(lead).TrimEnd('0');
			if (digits.Length == 0)
				digits = "0";
			string text = digits.Substring(0, 1) + "." + (digits.Length > 1 ? digits.Substring(1) : "0") + "E" + exponent.ToString(CultureInfo.InvariantCulture);
			return d < 0 ? "-" + text : text;
		}
	}
}
