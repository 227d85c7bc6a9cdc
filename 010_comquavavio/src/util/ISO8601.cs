using System;
using com.ms.vjsharp.cor;

namespace com.quavavio.util
{
	/// <summary>
	/// Converts Java times (milliseconds since 1970-01-01T00:00:00Z) to and from ISO 8601 text,
	/// e.g. "2003-05-20T13:45:10Z" in GMT or "2003-05-20T15:45:10+02:00" in local time.
	/// Milliseconds are written only when they are not zero.
	/// </summary>
	public class ISO8601
	{
		private static readonly DateTime EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		private ISO8601()
		{
		}

		public static string toGMTString(long time)
		{
			DateTime utc = EPOCH.AddMilliseconds(time);
			return utc.ToString(fractionFormat(utc, "Z"), System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The time in the local time zone, with the zone's offset from GMT.
		/// </summary>
		public static string toLocalString(long time)
		{
			DateTimeOffset local = TimeZoneInfo.ConvertTime(new DateTimeOffset(EPOCH.AddMilliseconds(time)), TimeZoneInfo.Local);
			return local.ToString(fractionFormat(local.DateTime, "zzz"), System.Globalization.CultureInfo.InvariantCulture);
		}

		private static string fractionFormat(DateTime t, string zone)
		{
			return t.Millisecond != 0 ? "yyyy-MM-dd'T'HH:mm:ss.fff" + zone : "yyyy-MM-dd'T'HH:mm:ss" + zone;
		}

		/// <summary>
		/// Reads an ISO 8601 date ("2003-05-20"), or date and time with optional fraction and zone
		/// ("2003-05-20T13:45", "2003-05-20T13:45:10.5Z", "2003-05-20T15:45:10+02:00", basic
		/// forms such as "20030520T134510Z" too). A time without a zone is local time; a date
		/// alone is local midnight. Text that is not ISO 8601 is an IllegalArgumentException.
		/// </summary>
		public static long parse(string spec)
		{
			if (spec != null)
			{
				string[] formats = {
					"yyyy-MM-dd'T'HH:mm:ss.FFFFFFFK", "yyyy-MM-dd'T'HH:mm:ssK", "yyyy-MM-dd'T'HH:mmK",
					"yyyy-MM-dd'T'HH:mm:ss.FFFFFFF", "yyyy-MM-dd'T'HH:mm:ss", "yyyy-MM-dd'T'HH:mm",
					"yyyyMMdd'T'HHmmss.FFFFFFFK", "yyyyMMdd'T'HHmmssK", "yyyyMMdd'T'HHmmK",
					"yyyyMMdd'T'HHmmss.FFFFFFF", "yyyyMMdd'T'HHmmss", "yyyyMMdd'T'HHmm",
					"yyyy-MM-dd", "yyyyMMdd" };
				DateTimeOffset result;
				if (DateTimeOffset.TryParseExact(spec.Trim(), formats, System.Globalization.CultureInfo.InvariantCulture,
					System.Globalization.DateTimeStyles.AssumeLocal, out result))
				{
					return (result.UtcTicks - EPOCH.Ticks) / TimeSpan.TicksPerMillisecond;
				}
			}
			throw new java.lang.IllegalArgumentException(Res.getString(ResIDs.INVALID_ISO8601_FORMAT));
		}
	}
}
