/*
 * Java-library implementation of OLEDateFormat. Each factory creates an instance and stores a
 * java.text.DateFormat built with the same style numbers. format converts the OLEDate to a
 * java.util.Date and formats it with that DateFormat.
 */
#region Using Directives




#endregion

using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.quavavio.util;

namespace com.quavavio.util
{
    [JavaFlags(32)]
    class OLEDateFormatJava : OLEDateFormat
    {
        /// <summary>
        /// Null until a factory assigns it; an instance made only through the constructor throws in
        /// format.
        /// </summary>
        private java.text.DateFormat m_df;
        [JavaFlags(4)]
        protected internal OLEDateFormatJava()
        {
            this.initFields();
        }
        [JavaFlags(8)]
        internal static OLEDateFormatJava getTimeInstanceJava(int style)
        {
            OLEDateFormatJava ojcOLEDateJava = new OLEDateFormatJava();
            // The style is passed through unchanged, which relies on OLEDateFormat's SHORT and
            // LONG values matching DateFormat's.
            ojcOLEDateJava.m_df = java.text.DateFormat.getTimeInstance(style);
            return ojcOLEDateJava;
        }

        [JavaFlags(8)]
        internal static OLEDateFormatJava getDateInstanceJava(int style)
        {
            OLEDateFormatJava ojcOLEDateJava = new OLEDateFormatJava();
            ojcOLEDateJava.m_df = java.text.DateFormat.getDateInstance(style);
            return ojcOLEDateJava;
        }

        [JavaFlags(8)]
        internal static OLEDateFormatJava getDateTimeInstanceJava(int dateStyle, int timeStyle)
        {
            OLEDateFormatJava ojcOLEDateJava = new OLEDateFormatJava();
            ojcOLEDateJava.m_df = java.text.DateFormat.getDateTimeInstance(dateStyle, timeStyle);
            return ojcOLEDateJava;
        }

        public override string format(OLEDate date)
        {
            // Formats the millisecond value from createDate in the DateFormat's own time zone.
            return m_df.format(date.createDate());
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [JavaFlags(32770)]
        private void initFields()
        {
            this.m_df = null;
        }
    }
}
