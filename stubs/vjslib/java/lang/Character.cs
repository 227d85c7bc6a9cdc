// Stand-in for the `vjslib` runtime's java.lang.Character, on System.Char.
namespace java.lang
{
	/// <summary>A boxed char, equal and hashed by value, and Java's char classification.</summary>
	public sealed class Character
	{
		private readonly char value;

		public Character(char value)
		{
			this.value = value;
		}

		public char charValue()
		{
			return value;
		}

		public override bool Equals(object obj)
		{
			return obj is Character && ((Character)obj).value == value;
		}

		public override int GetHashCode()
		{
			return value;
		}

		public override string ToString()
		{
			return value.ToString();
		}

		public static bool isLowerCase(char ch)
		{
			return char.IsLower(ch);
		}

		public static bool isLetter(char ch)
		{
			return char.IsLetter(ch);
		}

		public static bool isDigit(char ch)
		{
			return char.IsDigit(ch);
		}

		/// <summary>Java's whitespace: Unicode space separators except the no-break ones, line and
		/// paragraph separators, and the controls \t \n \u000B \f \r \u001C-\u001F.</summary>
		public static bool isWhitespace(char ch)
		{
			if (ch == '\u00A0' || ch == '\u2007' || ch == '\u202F')
				return false;
			if ((ch >= '\t' && ch <= '\r') || (ch >= '\u001C' && ch <= '\u001F'))
				return true;
			switch (char.GetUnicodeCategory(ch))
			{
				case global::System.Globalization.UnicodeCategory.SpaceSeparator:
				case global::System.Globalization.UnicodeCategory.LineSeparator:
				case global::System.Globalization.UnicodeCategory.ParagraphSeparator:
					return true;
			}
			return false;
		}

		public static char toLowerCase(char ch)
		{
			return char.ToLowerInvariant(ch);
		}

		public static char toUpperCase(char ch)
		{
			return char.ToUpperInvariant(ch);
		}

		/// <summary>The value of ch as a digit of the radix (ASCII and Unicode decimal digits, Latin letters), or -1.</summary>
		public static int digit(char ch, int radix)
		{
			if (radix < 2 || radix > 36)
				return -1;
			int value;
			if (ch >= '0' && ch <= '9')
				value = ch - '0';
			else if (ch >= 'a' && ch <= 'z')
				value = ch - 'a' + 10;
			else if (ch >= 'A' && ch <= 'Z')
				value = ch - 'A' + 10;
			else if (char.IsDigit(ch))
				value = (int)char.GetNumericValue(ch);
			else
				return -1;
			return value < radix ? value : -1;
		}
	}
}
