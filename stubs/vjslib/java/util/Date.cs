// Stand-in for the `vjslib` runtime's java.util.Date: milliseconds since 1970-01-01 UTC, fields read in the default time zone.
namespace java.util
{
	public class Date : java.lang.Cloneable, global::System.IComparable
	{
		private const long epochTicks = 621355968000000000L;

		private long time;

		public Date() : this(java.lang.System.currentTimeMillis())
		{
		}

		public Date(long date)
		{
			time = date;
		}

		/// <summary>Local midnight of that day (year from 1900, month from 0).</summary>
		public Date(int year, int month, int date) : this(year, month, date, 0, 0, 0)
		{
		}

		public Date(int year, int month, int date, int hrs, int min, int sec)
		{
			GregorianCalendar c = new GregorianCalendar();
			c.clear();
			c.set(1900 + year, month, date, hrs, min, sec);
			time = c.getTimeInMillis();
		}

		internal static global::System.DateTime toDateTimeUtc(long millis)
		{
			return new global::System.DateTime(epochTicks + millis * 10000, global::System.DateTimeKind.Utc);
		}

		/// <summary>Milliseconds since 1970 UTC of a UTC date and time (year from 1900, month from 0); fields out of range roll over.</summary>
		public static long UTC(int year, int month, int date, int hrs, int min, int sec)
		{
			return GregorianCalendar.fieldsToMillis(1900 + year, month, date, hrs, min, sec, 0);
		}

		public virtual long getTime()
		{
			return time;
		}

		private int field(int f)
		{
			GregorianCalendar c = new GregorianCalendar();
			c.setTimeInMillis(time);
			return c.get(f);
		}

		public virtual int getYear() { return field(Calendar.YEAR) - 1900; }
		public virtual int getMonth() { return field(Calendar.MONTH); }
		public virtual int getDate() { return field(Calendar.DATE); }

		public virtual bool before(Date when)
		{
			return time < when.time;
		}

		public virtual bool after(Date when)
		{
			return time > when.time;
		}

		public virtual int compareTo(Date anotherDate)
		{
			return time < anotherDate.time ? -1 : (time == anotherDate.time ? 0 : 1);
		}

		public int CompareTo(object obj)
		{
			return compareTo((Date)obj);
		}

		public override bool Equals(object obj)
		{
			return obj is Date && ((Date)obj).time == time;
		}

		public override int GetHashCode()
		{
			return unchecked((int)time ^ (int)(time >> 32));
		}

		/// <summary>"Sat Dec 13 17:01:06 UTC 2026" in the default time zone, as Java writes it.</summary>
		public override string ToString()
		{
			TimeZone zone = TimeZone.getDefault();
			int offset = zone.getOffset(time);
			global::System.DateTime local = toDateTimeUtc(time + offset);
			string zoneName = zone.getID();
			if (zoneName == null || zoneName.IndexOf('/') >= 0 || zoneName.Length > 5)
			{
				int minutes = offset / 60000;
				zoneName = minutes == 0 ? "GMT" : "GMT" + (minutes < 0 ? "-" : "+") + (global::System.Math.Abs(minutes) / 60).ToString("00") + ":" + (global::System.Math.Abs(minutes) % 60).ToString("00");
			}
			return local.ToString("ddd MMM dd HH:mm:ss", global::System.Globalization.CultureInfo.InvariantCulture) + " " + zoneName + " " + local.ToString("yyyy", global::System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
