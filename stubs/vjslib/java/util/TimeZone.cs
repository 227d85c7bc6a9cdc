// Stand-in for the `vjslib` runtime's java.util.TimeZone, over System.TimeZoneInfo.
namespace java.util
{
	public class TimeZone : java.lang.Cloneable
	{
		private static TimeZone defaultZone;

		private readonly global::System.TimeZoneInfo zone;
		private string id;

		internal TimeZone(global::System.TimeZoneInfo zone, string id)
		{
			this.zone = zone;
			this.id = id;
		}

		/// <summary>The zone set with setDefault, else the machine's local zone.</summary>
		public static TimeZone getDefault()
		{
			TimeZone z = defaultZone;
			return z ?? new TimeZone(global::System.TimeZoneInfo.Local, global::System.TimeZoneInfo.Local.Id);
		}

		/// <summary>The zone of that id ("GMT", "UTC", "GMT+hh:mm" or a system zone id); an unknown id gives GMT.</summary>
		public static TimeZone getTimeZone(string ID)
		{
			if (ID == "GMT" || ID == "UTC")
				return new TimeZone(global::System.TimeZoneInfo.Utc, ID);
			if (ID.StartsWith("GMT", global::System.StringComparison.Ordinal) && ID.Length > 4)
			{
				int sign = ID[3] == '-' ? -1 : 1;
				string[] hm = ID.Substring(4).Split(':');
				int hours, minutes = 0;
				if ((ID[3] == '+' || ID[3] == '-') && int.TryParse(hm[0], out hours) && (hm.Length < 2 || int.TryParse(hm[1], out minutes)))
				{
					global::System.TimeSpan offset = new global::System.TimeSpan(sign * hours, sign * minutes, 0);
					return new TimeZone(global::System.TimeZoneInfo.CreateCustomTimeZone(ID, offset, ID, ID), ID);
				}
			}
			try
			{
				return new TimeZone(global::System.TimeZoneInfo.FindSystemTimeZoneById(ID), ID);
			}
			catch (global::System.Exception)
			{
				return new TimeZone(global::System.TimeZoneInfo.Utc, "GMT");
			}
		}

		public virtual string getID()
		{
			return id;
		}

		/// <summary>The offset from UTC in milliseconds, daylight saving not included.</summary>
		public virtual int getRawOffset()
		{
			return (int)zone.BaseUtcOffset.TotalMilliseconds;
		}

		/// <summary>The offset from UTC in milliseconds at that instant (ms since 1970 UTC), daylight saving included.</summary>
		public virtual int getOffset(long date)
		{
			return (int)zone.GetUtcOffset(Date.toDateTimeUtc(date)).TotalMilliseconds;
		}

		public virtual bool useDaylightTime()
		{
			return zone.SupportsDaylightSavingTime;
		}

		public override string ToString()
		{
			return GetType().FullName + "[id=\"" + id + "\",offset=" + getRawOffset() + ",useDaylight=" + useDaylightTime() + "]";
		}
	}
}
