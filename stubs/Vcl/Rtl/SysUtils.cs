// Stand-in for the `Elrevia.Vcl` runtime's SysUtils unit (Elrevia.Vcl.Units.SysUtils): locale settings, Format, string/number conversions.
using System;
using System.Globalization;
using System.Text;

namespace Elrevia.Vcl
{
	public enum TFloatFormat { ffGeneral, ffExponent, ffFixed, ffNumber, ffCurrency }

	[Flags]
	public enum TReplaceFlags { rfReplaceAll = 1, rfIgnoreCase = 2 }

	public class EConvertError : Exception
	{
		public EConvertError(string message) : base(message) { }
		public EConvertError(string message, Exception inner) : base(message, inner) { }
	}

	public class EAbort : Exception
	{
		public EAbort() : base("Operation aborted") { }
		public EAbort(string message) : base(message) { }
	}

	/// <summary>The locale settings record of SysUtils.</summary>
	public class TFormatSettings
	{
		public string ShortDateFormat = SysUtilsCulture.DateFormat(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);
		public string LongTimeFormat = SysUtilsCulture.DateFormat(CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern);
		public string DecimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
		public string ThousandSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator;
		public string CurrencyString = CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;
		public byte CurrencyFormat = (byte)CultureInfo.CurrentCulture.NumberFormat.CurrencyPositivePattern;
		public byte NegCurrFormat = (byte)CultureInfo.CurrentCulture.NumberFormat.CurrencyNegativePattern;
		public byte CurrencyDecimals = (byte)CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalDigits;
	}

	internal static class SysUtilsCulture
	{
		/// <summary>
		/// This stub returns the .NET pattern unchanged. Delphi's format strings use other letters,
		/// such as nn for minutes and AMPM for the day half.
		/// </summary>
		internal static string DateFormat(string netPattern) { return netPattern; }
	}
}

namespace Elrevia.Vcl.Units
{
	public static partial class SysUtils
	{
		public static readonly TFormatSettings FormatSettings = new TFormatSettings();

		public static string DecimalSeparator { get { return FormatSettings.DecimalSeparator; } set { FormatSettings.DecimalSeparator = value; } }
		public static string ThousandSeparator { get { return FormatSettings.ThousandSeparator; } set { FormatSettings.ThousandSeparator = value; } }
		public static string CurrencyString { get { return FormatSettings.CurrencyString; } set { FormatSettings.CurrencyString = value; } }
		public static byte CurrencyFormat { get { return FormatSettings.CurrencyFormat; } set { FormatSettings.CurrencyFormat = value; } }
		public static byte NegCurrFormat { get { return FormatSettings.NegCurrFormat; } set { FormatSettings.NegCurrFormat = value; } }

		private static NumberFormatInfo Numbers()
		{
			NumberFormatInfo nfi = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
			nfi.NumberDecimalSeparator = DecimalSeparator;
			nfi.NumberGroupSeparator = ThousandSeparator;
			nfi.CurrencyDecimalSeparator = DecimalSeparator;
			nfi.CurrencyGroupSeparator = ThousandSeparator;
			nfi.CurrencySymbol = CurrencyString;
			nfi.CurrencyPositivePattern = CurrencyFormat;
			nfi.CurrencyNegativePattern = NegCurrFormat;
			return nfi;
		}

		/// <summary>Places the currency symbol as CurrencyFormat says (0 '$1', 1 '1$', 2 '$ 1', 3 '1 $').</summary>
		public static string AddCurrencySymbol(string value, string currencyString, byte currencyFormat)
		{
			switch (currencyFormat)
			{
				case 0: return currencyString + value;
				case 1: return value + currencyString;
				case 2: return currencyString + " " + value;
				default: return value + " " + currencyString;
			}
		}

		/// <summary>Builds a negative amount as NegCurrFormat says (the 16 Windows patterns).</summary>
		public static string AddNegCurrencySymbol(string value, string currencyString, byte negCurrFormat)
		{
			string c = currencyString, v = value;
			switch (negCurrFormat)
			{
				case 0: return "(" + c + v + ")";
				case 1: return "-" + c + v;
				case 2: return c + "-" + v;
				case 3: return c + v + "-";
				case 4: return "(" + v + c + ")";
				case 5: return "-" + v + c;
				case 6: return v + "-" + c;
				case 7: return v + c + "-";
				case 8: return "-" + v + " " + c;
				case 9: return "-" + c + " " + v;
				case 10: return v + " " + c + "-";
				case 11: return c + " " + v + "-";
				case 12: return c + " -" + v;
				case 13: return v + "- " + c;
				case 14: return "(" + c + " " + v + ")";
				default: return "(" + v + " " + c + ")";
			}
		}

		public static string StringReplace(string s, string oldPattern, string newPattern, TReplaceFlags flags)
		{
			if (string.IsNullOrEmpty(s) || string.IsNullOrEmpty(oldPattern))
				return s ?? "";
			StringComparison cmp = (flags & TReplaceFlags.rfIgnoreCase) != 0 ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
			StringBuilder sb = new StringBuilder();
			int start = 0;
			while (true)
			{
				int at = s.IndexOf(oldPattern, start, cmp);
				if (at < 0)
					break;
				sb.Append(s, start, at - start).Append(newPattern);
				start = at + oldPattern.Length;
				if ((flags & TReplaceFlags.rfReplaceAll) == 0)
					break;
			}
			sb.Append(s, start, s.Length - start);
			return sb.ToString();
		}

		public static long StrToInt64(string s)
		{
			long r;
			if (!TryInt64(s, out r))
				throw new EConvertError(string.Format("'{0}' is not a valid integer value", s));
			return r;
		}

		public static ulong StrToUInt64(string s)
		{
			ulong r;
			if (!ulong.TryParse((s ?? "").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out r))
				throw new EConvertError(string.Format("'{0}' is not a valid integer value", s));
			return r;
		}

		private static bool TryInt64(string s, out long r)
		{
			s = (s ?? "").Trim();
			if (s.StartsWith("$"))
				return long.TryParse(s.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out r);
			return long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out r);
		}

		public static int StrToInt(string s) { return checked((int)StrToInt64(s)); }

		public static double StrToFloat(string s)
		{
			double r;
			if (!double.TryParse((s ?? "").Trim(), NumberStyles.Float | NumberStyles.AllowThousands, Numbers(), out r))
				throw new EConvertError(string.Format("'{0}' is not a valid floating point value", s));
			return r;
		}

		public static string FloatToStr(double value) { return FloatToStrF(value, TFloatFormat.ffGeneral, 15, 0); }

		public static string FloatToStrF(double value, TFloatFormat format, int precision, int digits)
		{
			NumberFormatInfo nfi = Numbers();
			if (double.IsNaN(value)) return "NAN";
			if (double.IsPositiveInfinity(value)) return "INF";
			if (double.IsNegativeInfinity(value)) return "-INF";
			switch (format)
			{
				// This stub ignores digits here. Delphi's FloatToStrF with ffExponent takes digits
				// as the minimum number of exponent digits, from 0 to 4.
				case TFloatFormat.ffExponent:
					return value.ToString("E" + Math.Max(0, precision - 1), nfi);
				case TFloatFormat.ffFixed:
					return Math.Round(value, Math.Max(0, Math.Min(digits, 15))).ToString("F" + digits, nfi);
				case TFloatFormat.ffNumber:
					return value.ToString("N" + digits, nfi);
				case TFloatFormat.ffCurrency:
					nfi.CurrencyDecimalDigits = digits;
					return value.ToString("C", nfi);
				default:
					string r = value.ToString("G" + Math.Max(1, Math.Min(precision, 17)), nfi);
					return r;
			}
		}

		public static string Trim(string s) { return (s ?? "").Trim(); }
		public static string UpperCase(string s) { return (s ?? "").ToUpperInvariant(); }
		public static int CompareText(string a, string b) { return string.Compare(a ?? "", b ?? "", StringComparison.OrdinalIgnoreCase); }
		public static int WideCompareText(string a, string b) { return string.Compare(a ?? "", b ?? "", StringComparison.CurrentCultureIgnoreCase); }

		public static void FreeAndNil(ref object obj)
		{
			object o = obj;
			obj = null;
			IDisposable d = o as IDisposable;
			if (d != null)
				d.Dispose();
		}

		public static void Abort() { throw new EAbort(); }

		/// <summary>Delphi's Format: %[index:][-][width][.prec]type with d u e f g n m p s x and %%.</summary>
		public static string Format(string format, params object[] args)
		{
			if (format == null)
				return "";
			args = args ?? new object[0];
			StringBuilder sb = new StringBuilder();
			int argIndex = 0;
			int i = 0;
			while (i < format.Length)
			{
				char c = format[i++];
				if (c != '%')
				{
					sb.Append(c);
					continue;
				}
				if (i < format.Length && format[i] == '%')
				{
					sb.Append('%');
					i++;
					continue;
				}
				bool left = false;
				int width = -1, prec = -1;
				int num = ReadNum(format, ref i, args, ref argIndex);
				if (i < format.Length && format[i] == ':')
				{
					argIndex = Math.Max(0, num);
					i++;
					num = -1;
				}
				if (num < 0 && i < format.Length && format[i] == '-')
				{
					left = true;
					i++;
				}
				if (num < 0)
					num = ReadNum(format, ref i, args, ref argIndex);
				width = num;
				if (i < format.Length && format[i] == '.')
				{
					i++;
					prec = ReadNum(format, ref i, args, ref argIndex);
				}
				if (i >= format.Length)
					throw new EConvertError("Format '" + format + "' invalid or incompatible with argument");
				char type = char.ToLowerInvariant(format[i++]);
				if (argIndex >= args.Length)
					throw new EConvertError("No argument for format '" + format + "'");
				object arg = args[argIndex++];
				string text = FormatOne(type, arg, prec, format);
				if (width > text.Length)
					text = left ? text.PadRight(width) : text.PadLeft(width);
				sb.Append(text);
			}
			return sb.ToString();
		}

		private static int ReadNum(string f, ref int i, object[] args, ref int argIndex)
		{
			if (i < f.Length && f[i] == '*')
			{
				i++;
				return Convert.ToInt32(args[argIndex++]);
			}
			int start = i;
			while (i < f.Length && char.IsDigit(f[i]))
				i++;
			return i > start ? int.Parse(f.Substring(start, i - start), CultureInfo.InvariantCulture) : -1;
		}

		private static string FormatOne(char type, object arg, int prec, string format)
		{
			NumberFormatInfo nfi = Numbers();
			switch (type)
			{
				case 'd':
				case 'u':
					{
						long v = Convert.ToInt64(arg, CultureInfo.InvariantCulture);
						string s = Math.Abs(v).ToString(CultureInfo.InvariantCulture);
						if (prec > s.Length)
							s = s.PadLeft(prec, '0');
						return v < 0 ? "-" + s : s;
					}
				case 'x':
					{
						string s = Convert.ToInt64(arg, CultureInfo.InvariantCulture).ToString("X");
						return prec > s.Length ? s.PadLeft(prec, '0') : s;
					}
				case 'e':
					return Convert.ToDouble(arg, CultureInfo.InvariantCulture).ToString("E" + Math.Max(0, (prec < 0 ? 15 : prec) - 1), nfi);
				case 'f':
					return Convert.ToDouble(arg, CultureInfo.InvariantCulture).ToString("F" + (prec < 0 ? 2 : prec), nfi);
				case 'g':
					return FloatToStrF(Convert.ToDouble(arg, CultureInfo.InvariantCulture), TFloatFormat.ffGeneral, prec < 0 ? 15 : prec, 3);
				case 'n':
					return Convert.ToDouble(arg, CultureInfo.InvariantCulture).ToString("N" + (prec < 0 ? 2 : prec), nfi);
				case 'm':
					nfi.CurrencyDecimalDigits = prec < 0 ? FormatSettings.CurrencyDecimals : prec;
					return Convert.ToDecimal(arg, CultureInfo.InvariantCulture).ToString("C", nfi);
				case 'p':
					return Convert.ToInt64(arg).ToString("X8");
				case 's':
					{
						string s = arg == null ? "" : arg is IFormattable ? ((IFormattable)arg).ToString(null, CultureInfo.CurrentCulture) : arg.ToString();
						return prec >= 0 && prec < s.Length ? s.Substring(0, prec) : s;
					}
				default:
					throw new EConvertError("Format '" + format + "' invalid or incompatible with argument");
			}
		}
	}
}
