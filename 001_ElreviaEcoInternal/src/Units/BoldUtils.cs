using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;

using Elrevia.Delphi;

namespace Eco.Internal.Units {
/// <summary>
/// Initializations for unit BoldUtils: the string helpers the other units share (Delphi-style
/// Format, joining and splitting string collections, time stamps for the logs).
/// </summary>
public sealed class BoldUtils {
  /// <summary>
  /// Delphi's Format: %s, %d, %u, %x, %f, %g, %e, %n, %m and %%, with an optional index
  /// ("%1:s"), the '-' flag, a width and a precision ("%-10.2f"); "*" takes the width or
  /// precision from the arguments. A format with no directives is returned unchanged.
  /// </summary>
  public static string Format(string format, params object[] args) {
    if (format == null)
      return "";
    if (args == null)
      args = new object[0];
    StringBuilder result = new StringBuilder(format.Length + 16);
    int argIndex = 0;
    int i = 0;
    while (i < format.Length) {
      char c = format[i];
      if (c != '%' || i + 1 >= format.Length) {
        result.Append(c);
        i++;
        continue;
      }
      i++;
      if (format[i] == '%') {
        result.Append('%');
        i++;
        continue;
      }
      int start = i;
      bool leftAlign = false;
      int width = -1;
      int precision = -1;
      int number = ReadNumber(format, ref i, args, ref argIndex);
      if (i < format.Length && format[i] == ':') {
        argIndex = number < 0 ? 0 : number;
        i++;
        number = -1;
      }
      if (number < 0) {
        if (i < format.Length && format[i] == '-') {
          leftAlign = true;
          i++;
        }
        width = ReadNumber(format, ref i, args, ref argIndex);
      }
      else
        width = number;
      if (i < format.Length && format[i] == '.') {
        i++;
        precision = ReadNumber(format, ref i, args, ref argIndex);
      }
      if (i >= format.Length) {
        result.Append('%').Append(format, start, format.Length - start);
        break;
      }
      char type = char.ToLowerInvariant(format[i]);
      i++;
      object arg = argIndex < args.Length ? args[argIndex] : null;
      argIndex++;
      string text = FormatOne(type, arg, precision);
      if (width > text.Length)
        text = leftAlign ? text.PadRight(width) : text.PadLeft(width);
      result.Append(text);
    }
    return result.ToString();
  }

  private static int ReadNumber(string format, ref int i, object[] args, ref int argIndex) {
    if (i < format.Length && format[i] == '*') {
      i++;
      object arg = argIndex < args.Length ? args[argIndex] : null;
      argIndex++;
      return arg == null ? -1 : Convert.ToInt32(arg, CultureInfo.InvariantCulture);
    }
    int value = -1;
    while (i < format.Length && format[i] >= '0' && format[i] <= '9') {
      value = (value < 0 ? 0 : value * 10) + (format[i] - '0');
      i++;
    }
    return value;
  }

  private static string FormatOne(char type, object arg, int precision) {
    switch (type) {
      case 'd':
      case 'u': {
        string s = arg == null ? "" : Convert.ToInt64(arg, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        if (precision > 0) {
          bool negative = s.StartsWith("-");
          string digits = negative ? s.Substring(1) : s;
          s = (negative ? "-" : "") + digits.PadLeft(precision, '0');
        }
        return s;
      }
      case 'x': {
        string s = arg == null ? "" : Convert.ToInt64(arg, CultureInfo.InvariantCulture).ToString("X", CultureInfo.InvariantCulture);
        return precision > 0 ? s.PadLeft(precision, '0') : s;
      }
      case 'f':
      case 'n':
      case 'm': {
        double d = arg == null ? 0 : Convert.ToDouble(arg, CultureInfo.InvariantCulture);
        string spec = (type == 'f' ? "F" : (type == 'n' ? "N" : "C")) + (precision < 0 ? "2" : precision.ToString(CultureInfo.InvariantCulture));
        return d.ToString(spec, CultureInfo.CurrentCulture);
      }
      case 'e': {
        double d = arg == null ? 0 : Convert.ToDouble(arg, CultureInfo.InvariantCulture);
        return d.ToString("E" + (precision < 0 ? "14" : Math.Max(precision - 1, 0).ToString(CultureInfo.InvariantCulture)), CultureInfo.CurrentCulture);
      }
      case 'g': {
        double d = arg == null ? 0 : Convert.ToDouble(arg, CultureInfo.InvariantCulture);
        return d.ToString("G" + (precision < 0 ? "15" : precision.ToString(CultureInfo.InvariantCulture)), CultureInfo.CurrentCulture);
      }
      default: {
        string s = arg == null ? "" : Convert.ToString(arg, CultureInfo.CurrentCulture);
        if (type == 's' && precision >= 0 && precision < s.Length)
          s = s.Substring(0, precision);
        return s;
      }
    }
  }

  /// <summary>
  /// Joins the lines with CR LF between them (no line break after the last one); null gives "".
  /// </summary>
  public static string StringCollectionToString(StringCollection strings) {
    if (strings == null)
      return "";
    StringBuilder result = new StringBuilder();
    for (int i = 0; i < strings.Count; i++) {
      if (i > 0)
        result.Append("\r\n");
      result.Append(strings[i]);
    }
    return result.ToString();
  }

  /// <summary>
  /// Delphi's CommaText: items separated by commas, an item holding a space, comma or quote is
  /// put in double quotes (with inner quotes doubled).
  /// </summary>
  public static string StringCollectionToCommatext(StringCollection strings) {
    if (strings == null)
      return "";
    StringBuilder result = new StringBuilder();
    for (int i = 0; i < strings.Count; i++) {
      if (i > 0)
        result.Append(',');
      string s = strings[i] ?? "";
      if (s.Length == 0 || s.IndexOfAny(new char[] { ' ', ',', '"', '\t' }) >= 0)
        result.Append('"').Append(s.Replace("\"", "\"\"")).Append('"');
      else
        result.Append(s);
    }
    return result.ToString();
  }

  /// <summary>
  /// Joins the items with the separator, and puts the prefix before and the suffix after the
  /// result; an empty collection gives "" (no prefix and no suffix).
  /// </summary>
  public static string BoldSeparateStringCollection(StringCollection strings, string separator, string prefix, string suffix) {
    if (strings == null || strings.Count == 0)
      return "";
    StringBuilder result = new StringBuilder(prefix);
    for (int i = 0; i < strings.Count; i++) {
      if (i > 0)
        result.Append(separator);
      result.Append(strings[i]);
    }
    result.Append(suffix);
    return result.ToString();
  }

  /// <summary>Case-insensitive comparison under the current culture, as Delphi's AnsiSameText.</summary>
  public static bool AnsiSameText(string s1, string s2) {
    return string.Compare(s1 ?? "", s2 ?? "", true, CultureInfo.CurrentCulture) == 0;
  }

  /// <summary>Frees the object (disposes it where it can be) and sets the variable to null.</summary>
  public static void FreeAndNil<T>(ref T obj) where T : class {
    T value = obj;
    obj = null;
    IDisposable disposable = value as IDisposable;
    if (disposable != null)
      disposable.Dispose();
  }

  /// <summary>The current time with milliseconds, for log lines ("2024-01-31 13:45:10.123").</summary>
  public static string LongLoggableTimeStamp() {
    return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
  }

  static BoldUtils() {
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    InitializeUtils();
  }

  public static void InitializeUtils() {
  }
} // class
} // Eco.Internal.Units
