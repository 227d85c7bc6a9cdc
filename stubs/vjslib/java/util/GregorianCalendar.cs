// Stand-in for the `vjslib` runtime's java.util.GregorianCalendar: the proleptic Gregorian calendar, lenient.
namespace java.util
{
	public class GregorianCalendar : Calendar
	{
		public const int BC = 0;
		public const int AD = 1;

		private const long msPerDay = 86400000L;

		public GregorianCalendar() : this(TimeZone.getDefault())
		{
		}

		public GregorianCalendar(TimeZone zone) : base(zone, Locale.getDefault())
		{
			setTimeInMillis(java.lang.System.currentTimeMillis());
		}

		private static long floorDiv(long a, long b)
		{
			long q = a / b;
			return (a % b != 0 && ((a < 0) != (b < 0))) ? q - 1 : q;
		}

		private static long floorMod(long a, long b)
		{
			return a - floorDiv(a, b) * b;
		}

		/// <summary>Days since 1970-01-01 of a (proleptic Gregorian) year, month 1-12 and day 1-31.</summary>
		private static long daysFromCivil(long y, int m, int d)
		{
			y -= m <= 2 ? 1 : 0;
			long era = floorDiv(y, 400);
			long yoe = y - era * 400;
			long doy = (153 * (m + (m > 2 ? -3 : 9)) + 2) / 5 + d - 1;
			long doe = yoe * 365 + yoe / 4 - yoe / 100 + doy;
			return era * 146097 + doe - 719468;
		}

		private static void civilFromDays(long z, out long year, out int month, out int day)
		{
			z += 719468;
			long era = floorDiv(z, 146097);
			long doe = z - era * 146097;
			long yoe = (doe - doe / 1460 + doe / 36524 - doe / 146096) / 365;
			long doy = doe - (365 * yoe + yoe / 4 - yoe / 100);
			long mp = (5 * doy + 2) / 153;
			day = (int)(doy - (153 * mp + 2) / 5 + 1);
			month = (int)(mp < 10 ? mp + 3 : mp - 9);
			year = yoe + era * 400 + (month <= 2 ? 1 : 0);
		}

		/// <summary>Milliseconds of the wall-clock fields read as UTC; month 0-based, every field may overflow.</summary>
		internal static long fieldsToMillis(long year, long month, long date, long hour, long minute, long second, long millis)
		{
			year += floorDiv(month, 12);
			month = floorMod(month, 12);
			long days = daysFromCivil(year, (int)month + 1, 1) + date - 1;
			return days * msPerDay + hour * 3600000L + minute * 60000L + second * 1000L + millis;
		}

		protected override void computeFields()
		{
			TimeZone zone = getTimeZone();
			int offset = zone.getOffset(time);
			long local = time + offset;
			long days = floorDiv(local, msPerDay);
			long msOfDay = floorMod(local, msPerDay);
			long year;
			int month, day;
			civilFromDays(days, out year, out month, out day);
			fields[ERA] = year > 0 ? AD : BC;
			fields[YEAR] = (int)(year > 0 ? year : 1 - year);
			fields[MONTH] = month - 1;
			fields[DATE] = day;
			fields[DAY_OF_YEAR] = (int)(days - daysFromCivil(year, 1, 1)) + 1;
			fields[DAY_OF_WEEK] = (int)floorMod(days + 4, 7) + 1;
			fields[DAY_OF_WEEK_IN_MONTH] = (day - 1) / 7 + 1;
			// Weeks start on Sunday; week 1 holds January 1st (US rules).
			int jan1 = (int)floorMod(daysFromCivil(year, 1, 1) + 4, 7);
			fields[WEEK_OF_YEAR] = (fields[DAY_OF_YEAR] - 1 + jan1) / 7 + 1;
			int first = (int)floorMod(daysFromCivil(year, month, 1) + 4, 7);
			fields[WEEK_OF_MONTH] = (day - 1 + first) / 7 + 1;
			fields[HOUR_OF_DAY] = (int)(msOfDay / 3600000L);
			fields[AM_PM] = fields[HOUR_OF_DAY] / 12;
			fields[HOUR] = fields[HOUR_OF_DAY] % 12;
			fields[MINUTE] = (int)(msOfDay / 60000L % 60);
			fields[SECOND] = (int)(msOfDay / 1000L % 60);
			fields[MILLISECOND] = (int)(msOfDay % 1000L);
			fields[ZONE_OFFSET] = zone.getRawOffset();
			fields[DST_OFFSET] = offset - zone.getRawOffset();
		}

		protected override void computeTime()
		{
			long year = fields[ERA] == BC ? 1 - fields[YEAR] : fields[YEAR];
			long local = fieldsToMillis(year, fields[MONTH], fields[DATE], fields[HOUR_OF_DAY], fields[MINUTE], fields[SECOND], fields[MILLISECOND]);
			TimeZone zone = getTimeZone();
			// The offset at the instant itself; the first guess uses the standard offset.
			long guess = local - zone.getRawOffset();
			time = local - zone.getOffset(guess);
		}

		/// <summary>Adds to a field, carrying into the larger ones; a month or year change keeps the day within the month.</summary>
		public override void add(int field, int amount)
		{
			if (amount == 0)
				return;
			long delta;
			switch (field)
			{
				case YEAR:
				case MONTH:
					{
						int y = get(YEAR), m = get(MONTH), d = get(DATE);
						long total = (long)y * 12 + m + (field == YEAR ? (long)amount * 12 : amount);
						int ny = (int)floorDiv(total, 12), nm = (int)floorMod(total, 12);
						int max = (int)(daysFromCivil(nm == 11 ? ny + 1 : ny, nm == 11 ? 1 : nm + 2, 1) - daysFromCivil(ny, nm + 1, 1));
						set(YEAR, ny);
						set(MONTH, nm);
						set(DATE, d > max ? max : d);
						return;
					}
				case DATE:
				case DAY_OF_YEAR:
				case DAY_OF_WEEK:
					set(DATE, get(DATE) + amount);
					getTimeInMillis();
					return;
				case WEEK_OF_YEAR:
				case WEEK_OF_MONTH:
					set(DATE, get(DATE) + amount * 7);
					getTimeInMillis();
					return;
				case HOUR:
				case HOUR_OF_DAY:
					delta = 3600000L;
					break;
				case MINUTE:
					delta = 60000L;
					break;
				case SECOND:
					delta = 1000L;
					break;
				case MILLISECOND:
					delta = 1;
					break;
				case AM_PM:
					delta = 12 * 3600000L;
					break;
				default:
					throw new java.lang.IllegalArgumentException();
			}
			setTimeInMillis(getTimeInMillis() + amount * delta);
		}
	}
}
