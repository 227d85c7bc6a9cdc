// Stand-in for the J# runtime's java.lang.Character (vjslib), on System.Char.
namespace java.lang
{
	public sealed class Character
	{
		private Character() { }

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
	}
}
