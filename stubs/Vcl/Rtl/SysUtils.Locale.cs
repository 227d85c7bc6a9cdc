// Stand-in for the `Elrevia.Vcl` runtime's SysUtils unit (Elrevia.Vcl.Units): the system locale flags.
using System;
using System.Globalization;

namespace Elrevia.Vcl.Units
{
	/// <summary>What the system locale needs: right-to-left (Middle East) or double-byte (Far East) text.</summary>
	public class TSysLocale
	{
		public int DefaultLCID;
		public int PriLangID;
		public int SubLangID;
		public bool FarEast;
		public bool MiddleEast;
	}

	public static partial class SysUtils
	{
		/// <summary>The locale of the running program, read from the current culture.</summary>
		public static readonly TSysLocale SysLocale = CreateSysLocale();

		private static TSysLocale CreateSysLocale()
		{
			CultureInfo culture = CultureInfo.CurrentCulture;
			TSysLocale result = new TSysLocale();
			result.DefaultLCID = culture.LCID;
			result.PriLangID = culture.LCID & 0x3FF;
			result.SubLangID = culture.LCID >> 10;
			result.MiddleEast = culture.TextInfo.IsRightToLeft;
			string language = culture.TwoLetterISOLanguageName;
			result.FarEast = language == "ja" || language == "zh" || language == "ko";
			return result;
		}
	}
}
