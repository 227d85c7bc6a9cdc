// Stand-in for the `vjslib` runtime's java.util.Calendar: calendar fields over a millisecond time in a time zone.
namespace java.util
{
	public abstract class Calendar : java.lang.Cloneable
	{
		public const int ERA = 0;
		public const int YEAR = 1;
		public const int MONTH = 2;
		public const int WEEK_OF_YEAR = 3;
		public const int WEEK_OF_MONTH = 4;
		public const int DATE = 5;
		public const int DAY_OF_YEAR = 6;
		public const int DAY_OF_WEEK = 7;
		public const int DAY_OF_WEEK_IN_MONTH = 8;
		public const int AM_PM = 9;
		public const int HOUR = 10;
		public const int HOUR_OF_DAY = 11;
		public const int MINUTE = 12;
		public const int SECOND = 13;
		public const int MILLISECOND = 14;
		public const int ZONE_OFFSET = 15;
		public const int DST_OFFSET = 16;
		public const int FIELD_COUNT = 17;

		protected int[] fields = new int[FIELD_COUNT];
		protected long time;
		protected bool isTimeSet;
		protected bool areFieldsSet;
		private TimeZone zone;

		protected Calendar() : this(TimeZone.getDefault(), Locale.getDefault())
		{
		}

		protected Calendar(TimeZone zone, Locale aLocale)
		{
			// The locale is ignored in this stub; Java takes the first day of the week and the
			// minimal days in the first week from it.
			this.zone = zone;
		}

		public static Calendar getInstance()
		{
			return new GregorianCalendar();
		}

		protected abstract void computeFields();

		protected abstract void computeTime();

		public virtual TimeZone getTimeZone()
		{
			return zone;
		}

		public virtual long getTimeInMillis()
		{
			if (!isTimeSet)
			{
				computeTime();
				isTimeSet = true;
				areFieldsSet = false;
			}
			return time;
		}

		public virtual void setTimeInMillis(long millis)
		{
			time = millis;
			isTimeSet = true;
			areFieldsSet = false;
		}

		public Date getTime()
		{
			return new Date(getTimeInMillis());
		}

		public void setTime(Date date)
		{
			setTimeInMillis(date.getTime());
		}

		private void complete()
		{
			if (!isTimeSet)
			{
				computeTime();
				isTimeSet = true;
				areFieldsSet = false;
			}
			if (!areFieldsSet)
			{
				computeFields();
				areFieldsSet = true;
			}
		}

		public int get(int field)
		{
			complete();
			return fields[field];
		}

		/// <summary>Sets one field; the time follows the fields (leniently) when it is next read.</summary>
		public void set(int field, int value)
		{
			if (!areFieldsSet)
				complete();
			fields[field] = value;
			if (field == HOUR)
				fields[HOUR_OF_DAY] = fields[AM_PM] * 12 + value;
			else if (field == AM_PM)
				fields[HOUR_OF_DAY] = value * 12 + fields[HOUR];
			isTimeSet = false;
		}

		public void set(int year, int month, int date)
		{
			set(YEAR, year);
			set(MONTH, month);
			set(DATE, date);
		}

		public void set(int year, int month, int date, int hour, int minute)
		{
			set(year, month, date);
			set(HOUR_OF_DAY, hour);
			set(MINUTE, minute);
		}

		public void set(int year, int month, int date, int hour, int minute, int second)
		{
			set(year, month, date, hour, minute);
			set(SECOND, second);
		}

		/// <summary>All fields back to the epoch's (1970-01-01 00:00:00.000 local).</summary>
		public void clear()
		{
			for (int i = 0; i < FIELD_COUNT; i++)
				fields[i] = 0;
			fields[YEAR] = 1970;
			fields[DATE] = 1;
			fields[ERA] = 1;
			isTimeSet = false;
			areFieldsSet = true;
		}

		public abstract void add(int field, int amount);

		public override bool Equals(object obj)
		{
			Calendar other = obj as Calendar;
			return other != null && other.GetType() == GetType() && other.getTimeInMillis() == getTimeInMillis();
		}

		public override int GetHashCode()
		{
			long t = getTimeInMillis();
			return unchecked((int)t ^ (int)(t >> 32));
		}
	}
}
