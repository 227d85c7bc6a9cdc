// Stand-in for the `vjslib` runtime's java.text.MessageFormat: the static format over {n} placeholders.
using System;
using System.Globalization;
using System.Text;

namespace java.text
{
	public class MessageFormat
	{
		private MessageFormat() { }

		/// <summary>
		/// Replaces each {n} (or {n,type,style}) with argument n. A single quote starts or ends a
		/// literal run, in which braces are plain text; two single quotes give one. An argument
		/// index past the array is written back as "{n}".
		/// </summary>
		public static string format(string pattern, object[] arguments)
		{
			if (pattern == null)
				throw new java.lang.NullPointerException();
			StringBuilder result = new StringBuilder(pattern.Length + 16);
			bool quoted = false;
			for (int i = 0; i < pattern.Length; i++)
			{
				char c = pattern[i];
				if (c == '\'')
				{
					if (i + 1 < pattern.Length && pattern[i + 1] == '\'')
					{
						result.Append('\'');
						i++;
					}
					else
						quoted = !quoted;
				}
				else if (c == '{' && !quoted)
				{
					int depth = 1, end = i + 1;
					for (; end < pattern.Length && depth > 0; end++)
					{
						if (pattern[end] == '{')
							depth++;
						else if (pattern[end] == '}')
							depth--;
					}
					if (depth != 0)
						throw new java.lang.IllegalArgumentException("Unmatched braces in the pattern.");
					string element = pattern.Substring(i + 1, end - i - 2);
					int comma = element.IndexOf(',');
					string index = (comma < 0 ? element : element.Substring(0, comma)).Trim();
					string style = comma < 0 ? "" : element.Substring(comma + 1).Trim();
					int n;
					if (!int.TryParse(index, NumberStyles.None, CultureInfo.InvariantCulture, out n))
						throw new java.lang.IllegalArgumentException("can't parse argument number " + index);
					if (arguments == null || n >= arguments.Length)
						result.Append('{').Append(n).Append('}');
					else
						result.Append(formatArgument(arguments[n], style));
					i = end - 1;
				}
				else
					result.Append(c);
			}
			return result.ToString();
		}

		/// <summary>Strings as they are, numbers grouped as Java's default NumberFormat does, dates short.</summary>
		private static string formatArgument(object arg, string style)
		{
			if (arg == null)
				return "null";
			if (arg is string)
				return (string)arg;
			if (arg is DateTime)
				return ((DateTime)arg).ToString("g", CultureInfo.CurrentCulture);
			bool integer = style.EndsWith("integer", StringComparison.Ordinal);
			if (arg is double || arg is float)
				return Convert.ToDouble(arg).ToString(integer ? "#,##0" : "#,##0.###", CultureInfo.CurrentCulture);
			if (arg is int || arg is long || arg is short || arg is sbyte || arg is byte
				|| arg is uint || arg is ulong || arg is ushort || arg is decimal)
				return Convert.ToDecimal(arg).ToString(integer ? "#,##0" : "#,##0.###", CultureInfo.CurrentCulture);
			return arg.ToString();
		}
	}
}
