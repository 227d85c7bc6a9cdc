/*
 * Stores a point in time as a double count of days, with the time of day as the fractional part,
 * and converts it to and from Java millisecond times. oleTimeFromLong handles the
 * millisecond-to-day direction and reads fields from a shared static Calendar under a lock. The
 * reverse direction goes through javaDateFromOleDate, which getLongValue, createDate, ToString and
 * localString depend on. Every constructor calls initFields and then sets m_OleTime once; no shown
 * method changes the value after that. A value of exactly 0 prints as N/A in ToString and is left
 * unchanged by the rounding that Equals uses.
 */
using System.ComponentModel;
using com.ms.vjsharp.cor;

#region Using Directives




#endregion

namespace com.quavavio.util
{
    public partial class OLEDate
    {
        #region Private Fields

        private const double HALF_SECOND = 5.787037037037037E-06;
        private static int[] rgMonthDays;

        /// <summary>
        /// Formatter shared by all instances; ToString locks it because it sets the time zone and
        /// formats in one step.
        /// </summary>
        private static java.text.DateFormat m_DefaultDateFormat;
        /// <summary>
        /// Calendar shared by all instances; oleTimeFromLong locks it so that setTime and the field
        /// reads happen together.
        /// </summary>
        private static java.util.Calendar m_calendar;
        /// <summary>
        /// Day count with the time of day as a fraction; 0 is the value that ToString reports as
        /// N/A.
        /// </summary>
        private double m_OleTime;

        #endregion Private Fields

        #region Public Fields

        /// <summary>
        /// The current server date.
        /// </summary>
        public static OLEDate CURRENT_SERVER_TIME;

        #endregion Public Fields

        #region Private Methods

        private void setOleTime(double time)
        {
            this.m_OleTime = time;
        }

        /// <summary>
        /// Gets the time with which this instance was constructed.
        /// </summary>
        /// <returns> as a double </returns>
        public virtual double getDoubleValue()
        {
            return this.m_OleTime;
        }

        /// <summary>
        /// Gets the time with which this instance was constructed.
        /// </summary>
        /// <returns> as a long </returns>
        public virtual long getLongValue()
        {
            return longFromDouble(this.m_OleTime);
        }
        #endregion Private Methods

        #region Public Methods

        /// <summary>
        /// Creates a new date object with the same time value as this OLEDate.
        /// </summary>
        public virtual java.util.Date createDate()
        {
            // The Date carries the millisecond value that getLongValue derives from the stored
            // double.
            return new java.util.Date(this.getLongValue());
        }

        private const long DATE_MAX = 253402300799999L;
        private const long SEC_PER_HOUR = 3600L;
        private const long SEC_PER_MIN = 60L;
        private const double SEC_PER_DAY = 86400d;
        private const double MSECS_PER_DAY = 8.64E+07;

        /// <summary>
        /// Default Constructor.  Initializes to the current time.
        /// </summary>

        public OLEDate()
        {
            // Reads the clock once; the stored value keeps whole seconds only, because
            // oleTimeFromLong never reads milliseconds.
            this.initFields();
            OLEDate oleDate = this;
            oleDate.setOleTime(oleTimeFromLong((new java.util.Date()).getTime()));
        }

        /// <summary>
        /// Constructor.
        /// </summary>

        public OLEDate(double oletime)
        {
            this.initFields();
            this.setOleTime(oletime);
        }

        /// <summary>
        /// Constructor.
        /// </summary>

        public OLEDate(long javatime)
        {
            this.initFields();
            OLEDate oleDate = this;
            // Throws IllegalArgumentException when javatime exceeds DATE_MAX.
            oleDate.setOleTime(oleTimeFromLong(javatime));
        }

        /// <summary>
        /// Constructor.
        /// </summary>

        public OLEDate(java.util.Date date)
        {
            this.initFields();
            OLEDate oleDate = this;
            // A null date throws on date.getTime().
            oleDate.setOleTime(oleTimeFromLong(date.getTime()));
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public OLEDate(OLEDate oledate)
        {
            this.initFields();
            this.setOleTime(oledate.getDoubleValue());
        }

        /// <summary>
        /// Converts a double representation of OLE to a Java long
        /// form.
        /// </summary>

        public static long longFromDouble(double dbl)
        {
            return javaDateFromOleDate(dbl).getTime();
        }

        /// <summary>
        /// Converts a Java long form of a date to an OLE double representation.
        /// </summary>

        public static double doubleFromLong(long val)
        {
            return oleTimeFromLong(val);
        }

        public virtual OLEDate getUTCNoon()
        {
            java.util.Date date = this.createDate();
            // The deprecated Date getters return year, month and day in the default time zone, and
            // the result is rebuilt as 12:00:00 UTC on that calendar day. getYear's
            // year-minus-1900 form is the same form that Date.UTC expects, so no adjustment is
            // needed.
            java.util.Date newDate = new java.util.Date(java.util.Date.UTC(date.getYear(), date.getMonth(), date.getDate(), 12, 0, 0));
            return new OLEDate(newDate);
        }

        public override string ToString()
        {
            // An exact zero means no date and prints N/A instead of a formatted day-zero value.
            if (m_OleTime == 0d)
            {
                return "N/A";
            }

            java.util.Date javaDate = javaDateFromOleDate(m_OleTime);
            java.text.DateFormat dateFormat = m_DefaultDateFormat;
            lock (dateFormat)
            {
                dateFormat.setTimeZone(java.util.TimeZone.getDefault());
                return dateFormat.format(javaDate);
            }
        }

        public virtual string localString(int dateFormat, int timeFormat)
        {
            java.util.Date date = javaDateFromOleDate(m_OleTime);
            // Builds a new DateFormat on each call, so unlike ToString nothing shared is changed;
            // the two style ints go straight to java.text.DateFormat.
            java.text.DateFormat format = java.text.DateFormat.getDateTimeInstance(dateFormat, timeFormat);
            format.setTimeZone(java.util.TimeZone.getDefault());
            return format.format(date);
        }

        /// <summary>
        /// Returns ISO8601 formatted date string in GMT.
        /// </summary>
        /// <returns>String which contains formatted date.</returns>
        public virtual string toISO8601String()
        {
            return ISO8601.toGMTString(this.getLongValue());
        }

        #region Private Methods

        [JavaFlags(26)]
        [JavaThrownExceptions("1;java/lang/IllegalArgumentException;")]
        private static double oleTimeFromLong(long time)
        {
            int year;
            int month;
            int day;
            int hour;
            int minute;
            int second;
            // Values above DATE_MAX are rejected, with both numbers placed in the message.
            if (time > DATE_MAX)
            {
                object[] objects = new object[]
                {
                    new java.lang.Long(time),

                    new java.lang.Long(DATE_MAX)
                };
                throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.TIME_VALUE_TOO_LARGE_FMT, objects));
            }
            else
            {
                year = 0;
                month = 0;
                day = 0;
                hour = 0;
                minute = 0;
                second = 0;
                java.util.Calendar calendar = m_calendar;
                lock (calendar)
                {
                    // Field numbers 1, 2, 5, 11, 12 and 13 are Calendar's YEAR, MONTH,
                    // DAY_OF_MONTH, HOUR_OF_DAY, MINUTE and SECOND. MONTH is zero-based, hence the
                    // +1, and milliseconds are never read.
                    m_calendar.setTime(new java.util.Date(time));
                    year = m_calendar.get(1);
                    month = m_calendar.get(2) + 1;
                    day = m_calendar.get(5);
                    hour = m_calendar.get(11);
                    minute = m_calendar.get(12);
                    second = m_calendar.get(13);
                }
                // Range check on the Calendar output, reported through Assert.internalError.
                if (month < 1 || month > 12)
                {
                    Assert.internalError(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("OLEDate.oleTimeFromLong(), month=").append(month).ToString()).append(".").ToString());
                }
                // Gregorian leap rule: 1900 is divisible by 4 and by 100 but not by 400, so it is
                // not a leap year; 2000 passes the 400 test, so it is.
                bool leapYear = (year & 3) != 0 ? false : year % 100 != 0 || year % 400 == 0;
                // Month length is the difference of adjacent rgMonthDays entries. The extra day is
                // added only when checking 29 February in a leap year, which is all the day bound
                // below needs.
                int daysInMonth = rgMonthDays[month] - rgMonthDays[month - 1] + (leapYear && day == 29 && month == 2 ? 1 : 0);
                if (day < 1 || day > daysInMonth || hour > 23 || minute > 59 || second > 59)
                {
                    Assert.internalError(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("OLEDate.oleTimeFromLong(), day=").append(day).ToString()).append(", hour=").ToString()).append(hour).ToString()).append(", minute=").ToString()).append(minute).ToString()).append(", second=").ToString()).append(second).ToString()).append(".").ToString());
                }
                // Counts days through the date: 365 per year, plus leap days from year/4 -
                // year/100 + year/400 (a count that already includes the current year's leap day),
                // plus the days before this month and the day itself.
                long days = year * 365L + year / 4 - year / 100 + year / 400 + rgMonthDays[month - 1] + day;
                // In January or February of a leap year that leap day has not happened yet, so one
                // day is taken back; without this, 2000-02-15 would count one day too many.
                if (month < 3)
                {
                    if (leapYear)
                    {
                        days += -1L;
                    }
                }
                // Shifts the absolute count by a fixed day offset onto the stored value's day
                // zero.
                days -= 693959L;
                // Seconds into the day divided by 86400; e.g. 06:00:00 gives 21600 / 86400 = 0.25.
                double dayFraction = (double)(hour * SEC_PER_HOUR + minute * SEC_PER_MIN + second) / SEC_PER_DAY;
                // Before day zero the fraction is subtracted, so day -1 at 06:00 becomes -1.25
                // rather than -0.75: the integer part names the day and the fraction measures time
                // within it.
                double result = (double)days + (days < 0L ? -dayFraction : dayFraction);
                return result;
            }
        }

        /// <summary>
        /// Determines if this OLEDate is equal to another object.  Equality
        /// is defined as this object and the passed object (which must be
        /// an OLEDate) having the same milliseconds value.
        /// <para>
        /// Overrides <b>java.lang.Object.equals</b>, which is identical
        /// to the == operator.
        /// </para>
        /// </summary>

        public override bool Equals(object obj)
        {
            if (obj != null)
            {
                if (obj is OLEDate)
                {
                    // Both values are rounded to whole milliseconds before their bits are
                    // compared, so small floating-point differences from separate conversions do
                    // not break equality.
                    double time = round(m_OleTime);
                    double other = round(((OLEDate)obj).m_OleTime);
                    return java.lang.Double.doubleToLongBits(time) == java.lang.Double.doubleToLongBits(other);
                }
            }
            return false;
        }

        /// <summary>
        /// Scales to milliseconds, adds half a millisecond away from zero, converts to long and
        /// scales back to days, so values that differ by less than rounding across a millisecond
        /// boundary compare equal. Zero is returned as is.
        /// </summary>
        private static double round(double time)
        {
            if (time != 0d)
            {
                double d = time < 0d ? -0.5 : 0.5;
                time = com.ms.vjsharp.util.Utilities.doubleToLong(time * MSECS_PER_DAY + d) / MSECS_PER_DAY;
            }
            return time;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [JavaFlags(32770)]
        private void initFields()
        {
            // Each constructor calls this before it sets the time.
            this.m_OleTime = 0.0;
        }

        #endregion Private Methods

        [JavaFlags(32772)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        protected internal virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            // base.MemberwiseClone copies the m_OleTime double into the returned object.
            return base.MemberwiseClone();
        }
        #endregion Public Methods
    }
}
