// Stand-in for the `Elrevia.Delphi` runtime's global routines as compiled code calls them (Elrevia.Delphi.Global):
// Assert and CompareStr.
using System;

namespace Elrevia.Delphi
{
	public static partial class Global
	{
		/// <summary>Case-sensitive ordinal comparison: below, at or above zero.</summary>
		public static int CompareStr(string S1, string S2)
		{
			return string.CompareOrdinal(S1 ?? "", S2 ?? "");
		}

		/// <summary>Delphi's Assert: a false condition fails with the message and the place in the source.</summary>
		public static void Assert(bool Condition, string Message, string FileName, int LineNumber)
		{
			if (!Condition)
				throw new InvalidOperationException(string.Format("{0} ({1}, line {2})", Message, FileName, LineNumber));
		}
	}
}
