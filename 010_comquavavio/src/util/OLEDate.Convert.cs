using System;
using com.ms.vjsharp.cor;

namespace com.quavavio.util
{
    /// <summary>
    /// The shared tables and the OLE-to-Java direction of the conversion. OLE dates count days
    /// from 1899-12-30 00:00 GMT, the time of day as the fraction; before that day the fraction
    /// counts backwards from the (negative) day number.
    /// </summary>
    public partial class OLEDate
    {
        /// <summary>
        /// Milliseconds from 1970-01-01 (Java's origin) back to 1899-12-30 (OLE's origin).
        /// </summary>
        private const long OLE_EPOCH_JAVA_TIME = -2209161600000L;

        static OLEDate()
        {
            // Days before the first of each month in a common year, and the days of the year.
            rgMonthDays = new int[] { 0, 31, 59, 90, 120, 151, 181, 212, 243, 273, 304, 334, 365 };
            // OLE dates are kept in GMT, so the same value names the same moment everywhere.
            m_calendar = new java.util.GregorianCalendar(java.util.TimeZone.getTimeZone("GMT"));
            m_DefaultDateFormat = java.text.DateFormat.getDateTimeInstance(java.text.DateFormat.SHORT, java.text.DateFormat.SHORT);
            // The marker a client sends for "the server's time now"; -1.0 is chosen here, once,
            // as the original value is lost. The server side uses the same value.
            CURRENT_SERVER_TIME = new OLEDate(-1.0);
        }

        /// <summary>
        /// The moment an OLE date names, to the nearest millisecond. Dates outside the OLE range
        /// (years 100 to 9999) are an IllegalArgumentException.
        /// </summary>
        [JavaFlags(26)]
        [JavaThrownExceptions("1;java/lang/IllegalArgumentException;")]
        private static java.util.Date javaDateFromOleDate(double oleTime)
        {
            if (!(oleTime > -657435.0 && oleTime < 2958466.0))
            {
                throw new java.lang.IllegalArgumentException("OLEDate: " + oleTime);
            }
            double days = Math.Truncate(oleTime);
            double fraction = Math.Abs(oleTime - days);
            long millis = (long) days * 86400000L + (long) Math.Round(fraction * MSECS_PER_DAY);
            return new java.util.Date(OLE_EPOCH_JAVA_TIME + millis);
        }

        /// <summary>
        /// The local time as text in the short style, with its date part, its time part or both.
        /// </summary>
        public virtual string localString(bool showDate, bool showTime)
        {
            java.text.DateFormat format = showDate && showTime
                ? java.text.DateFormat.getDateTimeInstance(java.text.DateFormat.SHORT, java.text.DateFormat.SHORT)
                : showDate ? java.text.DateFormat.getDateInstance(java.text.DateFormat.SHORT) : java.text.DateFormat.getTimeInstance(java.text.DateFormat.SHORT);
            format.setTimeZone(java.util.TimeZone.getDefault());
            return format.format(javaDateFromOleDate(m_OleTime));
        }
    }
}
