using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Text;

namespace Eco.Support
{
	/// <summary>Small string helpers of the persistence layer (joining lists, trace output).</summary>
	public sealed class EcoSupport
	{
		private EcoSupport()
		{
		}

		/// <summary>
		/// The strings joined with separator, between prefix and suffix: ("a","b"), ", ", "SELECT ",
		/// " " gives "SELECT a, b ". An empty or null list gives "".
		/// </summary>
		public static string SeparateStringCollection(StringCollection strings, string separator, string prefix, string suffix)
		{
			if (strings == null || strings.Count == 0)
				return "";
			StringBuilder result = new StringBuilder(prefix);
			for (int i = 0; i < strings.Count; i++)
			{
				if (i > 0)
					result.Append(separator);
				result.Append(strings[i]);
			}
			return result.Append(suffix).ToString();
		}

		/// <summary>The strings as lines of one text (each followed by a line break but the last).</summary>
		public static string StringsToLines(StringCollection strings)
		{
			return SeparateStringCollection(strings, Environment.NewLine, "", "");
		}

		/// <summary>Writes the message to the trace listeners under the category when the switch is on.</summary>
		/// <summary>The path of the file relative to the directory (e.g. "Gen\\A.cs" for C:\\P\\Gen\\A.cs in C:\\P); the full path when they share no root.</summary>
		public static string MakeRelativePath(string directory, string fileName)
		{
			char sep = System.IO.Path.DirectorySeparatorChar;
			string[] from = System.IO.Path.GetFullPath(directory).TrimEnd(sep, '\\', '/').Split(sep, '\\', '/');
			string[] to = System.IO.Path.GetFullPath(fileName).Split(sep, '\\', '/');
			int common = 0;
			while (common < from.Length && common < to.Length - 1 && string.Equals(from[common], to[common], StringComparison.OrdinalIgnoreCase))
				common++;
			if (common == 0)
				return fileName;
			StringBuilder result = new StringBuilder();
			for (int i = common; i < from.Length; i++)
				result.Append("..").Append(sep);
			for (int i = common; i < to.Length; i++)
			{
				if (i > common)
					result.Append(sep);
				result.Append(to[i]);
			}
			return result.ToString();
		}

		public static void TraceLogConditional(BooleanSwitch logSwitch, string message, string category)
		{
			if (logSwitch != null && logSwitch.Enabled)
				Trace.WriteLine(message, category);
		}
	}

	/// <summary>Lists as comma-separated text.</summary>
	public sealed class CommaTextSupport
	{
		private CommaTextSupport()
		{
		}

		/// <summary>The strings of comma-separated text, as StringCollectionToCommaText writes it (double-quoted strings may hold commas and doubled quotes).</summary>
		public static StringCollection CommaTextToStringCollection(string commaText)
		{
			StringCollection result = new StringCollection();
			if (commaText == null || commaText.Length == 0)
				return result;
			StringBuilder current = new StringBuilder();
			bool quoted = false;
			for (int i = 0; i < commaText.Length; i++)
			{
				char c = commaText[i];
				if (quoted)
				{
					if (c == '"' && i + 1 < commaText.Length && commaText[i + 1] == '"')
					{
						current.Append('"');
						i++;
					}
					else if (c == '"')
						quoted = false;
					else
						current.Append(c);
				}
				else if (c == '"')
					quoted = true;
				else if (c == ',')
				{
					result.Add(current.ToString());
					current.Length = 0;
				}
				else
					current.Append(c);
			}
			result.Add(current.ToString());
			return result;
		}

		/// <summary>The strings separated by commas; a string holding a comma, a quote or a space is double-quoted.</summary>
		public static string StringCollectionToCommaText(StringCollection strings)
		{
			StringBuilder result = new StringBuilder();
			if (strings == null)
				return "";
			foreach (string s in strings)
			{
				if (result.Length > 0)
					result.Append(',');
				if (s.IndexOfAny(new char[] { ',', '"', ' ' }) >= 0)
					result.Append('"').Append(s.Replace("\"", "\"\"")).Append('"');
				else
					result.Append(s);
			}
			return result.ToString();
		}
	}
}
