// Stand-in for the `Elrevia.Vcl` runtime's SysUtils unit (Elrevia.Vcl.Units): the file-name and string functions the `DBTables` and `SqlExpr` units use.
using System;
using System.IO;

namespace Elrevia.Vcl.Units
{
	public static partial class SysUtils
	{
		/// <summary>FileName with its extension replaced by Extension (which carries its dot).</summary>
		public static string ChangeFileExt(string FileName, string Extension)
		{
			string name = FileName ?? "";
			int dot = name.LastIndexOf('.');
			int separator = name.LastIndexOfAny(new[] { '\\', '/', ':' });
			if (dot > separator)
				name = name.Substring(0, dot);
			return name + (Extension ?? "");
		}

		/// <summary>True when the character at the 1-based Index is a path delimiter.</summary>
		public static bool IsPathDelimiter(string S, int Index)
		{
			return S != null && Index >= 1 && Index <= S.Length && (S[Index - 1] == '\\' || S[Index - 1] == Path.DirectorySeparatorChar);
		}

		/// <summary>Format into Result.</summary>
		public static void FmtStr(ref string Result, string Format, object[] Args)
		{
			Result = SysUtils.Format(Format, Args);
		}

		public static string WideUpperCase(string S)
		{
			return (S ?? "").ToUpper();
		}

		/// <summary>S without its leading blanks and control characters.</summary>
		public static string TrimLeft(string S)
		{
			if (S == null)
				return "";
			int i = 0;
			while (i < S.Length && S[i] <= ' ')
				i++;
			return S.Substring(i);
		}
	}
}
