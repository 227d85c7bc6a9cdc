// Stands in for the `Elrevia.Vcl` runtime's SysUtils unit: the case-sensitive and file-name string comparisons.
using System;
using System.IO;

namespace Elrevia.Vcl.Units
{
	public static partial class SysUtils
	{
		/// <summary>Case-sensitive ordinal comparison (null reads as ""): below, at or above zero.</summary>
		public static int CompareStr(string a, string b) { return string.CompareOrdinal(a ?? "", b ?? ""); }

		/// <summary>Compares two file names as the file system does: without case on Windows, with case elsewhere.</summary>
		public static int AnsiCompareFileName(string a, string b)
		{
			bool ignoreCase = Path.DirectorySeparatorChar == '\\';
			return string.Compare(a ?? "", b ?? "", ignoreCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture);
		}
	}
}
