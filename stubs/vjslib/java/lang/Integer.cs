// Stand-in for the J# runtime's java.lang.Integer (vjslib), on System.Int32.
using System.Globalization;

namespace java.lang
{
	public sealed class Integer
	{
		private Integer() { }

		public static string toString(int i)
		{
			return i.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>Decimal digits with an optional leading '-'; anything else is a NumberFormatException.</summary>
		public static int parseInt(string s)
		{
			int value;
			if (s == null)
				throw new NumberFormatException("null");
			if (s.Length == 0 || s[0] == '+'
				|| !int.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value))
				throw new NumberFormatException(s);
			return value;
		}
	}
}
