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
