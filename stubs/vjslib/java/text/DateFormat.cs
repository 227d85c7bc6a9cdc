// Stand-in for the `vjslib` runtime's java.text.DateFormat: dates and times in the styles of the current culture.
using System.Globalization;

namespace java.text
{
	public class DateFormat
	{
		public const int FULL = 0;
		public const int LONG = 1;
		public const int MEDIUM = 2;
		public const int SHORT = 3;
		public const int DEFAULT = MEDIUM;

		private readonly string pattern;
		private readonly CultureInfo culture;
		private java.util.TimeZone zone = java.util.TimeZone.getDefault();

		protected DateFormat(string pattern, CultureInfo culture)
		{
			this.pattern = pattern;
			this.culture = culture;
		}

		private static string datePattern(int style, DateTimeFormatInfo f)
		{
			switch (style)
			{
				case FULL:
					return f.LongDatePattern;
				case LONG:
					// Without the weekday, as Java's LONG date is.
					return stripWeekday(f.LongDatePattern);
				case MEDIUM:
					return stripWeekday(f.LongDatePattern).Replace("MMMM", "MMM");
				case SHORT:
					return f.ShortDatePattern;
				default:
					throw new java.lang.IllegalArgumentException("Illegal date style " + style);
			}
		}

		private static string stripWeekday(string p)
		{
			string s = p.Replace("dddd", "").Replace("ddd", "");
			return s.Trim(' ', ',', '.').Replace(" ,", ",").Replace("  ", " ");
		}

		private static string timePattern(int style, DateTimeFormatInfo f)
		{
			switch (style)
			{
				case FULL:
				case LONG:
					return f.LongTimePattern + " zzz";
				case MEDIUM:
					return f.LongTimePattern;
				case SHORT:
					return f.ShortTimePattern;
				default:
					throw new java.lang.IllegalArgumentException("Illegal time style " + style);
			}
		}

		public static DateFormat getDateInstance(int style)
		{
			CultureInfo c = CultureInfo.CurrentCulture;
			return new DateFormat(datePattern(style, c.DateTimeFormat), c);
		}

		public static DateFormat getTimeInstance(int style)
		{
			CultureInfo c = CultureInfo.CurrentCulture;
			return new DateFormat(timePattern(style, c.DateTimeFormat), c);
		}

		public static DateFormat getDateTimeInstance()
		{
			return getDateTimeInstance(DEFAULT, DEFAULT);
		}

		public static DateFormat getDateTimeInstance(int dateStyle, int timeStyle)
		{
			CultureInfo c = CultureInfo.CurrentCulture;
			return new DateFormat(datePattern(dateStyle, c.DateTimeFormat) + " " + timePattern(timeStyle, c.DateTimeFormat), c);
		}

		public virtual void setTimeZone(java.util.TimeZone zone)
		{
			this.zone = zone;
		}

		/// <summary>The date as wall-clock time in this format's time zone.</summary>
		public string format(java.util.Date date)
		{
			long millis = date.getTime();
			int offset = zone.getOffset(millis);
			global::System.DateTime local = new global::System.DateTime(621355968000000000L + (millis + offset) * 10000, global::System.DateTimeKind.Unspecified);
			// "zzz" would print the machine's offset; the zone's own offset is written instead.
			string p = pattern.Replace("zzz", "'" + offsetText(offset) + "'");
			return local.ToString(p, culture);
		}

		private static string offsetText(int offset)
		{
			int minutes = offset / 60000;
			string sign = minutes < 0 ? "-" : "+";
			minutes = global::System.Math.Abs(minutes);
			return "GMT" + sign + (minutes / 60).ToString("00", CultureInfo.InvariantCulture) + ":" + (minutes % 60).ToString("00", CultureInfo.InvariantCulture);
		}
	}

	public class ParseException : java.lang.Exception
	{
		private readonly int errorOffset;

		public ParseException(string s, int errorOffset) : base(s)
		{
			this.errorOffset = errorOffset;
		}
	}
}
