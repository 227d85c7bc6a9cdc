/*
 * Keeps one date-time sort-key column as two double arrays of OLE date values, one in current
 * order and one as the merge buffer, and compares them numerically in the key's direction. For
 * grouping, values are shifted by the default time zone's raw offset and reduced to a whole day
 * number, so rows group by local calendar day rather than by exact time. getGroupValue applies the
 * same day rule for callers outside a column.
 */
using System;
namespace com.elrevia.starteam.gui.model.sort
{
    public class TimeCollection : PropertySortCollection
    {
        private double[] m_dest;
        private double[] m_scratch;
        private bool m_ascending = true;
        /// <summary>
        /// Raw offset of the default time zone in days, computed once per column after the values
        /// are loaded.
        /// </summary>
        private double m_tz = 0d;
        public TimeCollection(ItemCollection list, com.quavavio.starteam.GroupSortInfo info, com.quavavio.starteam.Property prop)
            : base(list, info, prop)
        {
            this.m_ascending = info.isAscending();
            int len = list.size();
            this.m_dest = new double[len];
            this.m_scratch = new double[len];
            for (int i = 0; i < len; i++)
            {
                object foo = list.getAt(i).getByProperty(prop);
                double bar = ((com.quavavio.util.OLEDate)foo).getDoubleValue();
                m_dest[i] = bar;
                m_scratch[i] = bar;
            }
            setTimeZone();
        }
        private void setTimeZone()
        {
            java.util.TimeZone tz = java.util.TimeZone.getDefault();
            long raw = tz.getRawOffset();
            // The raw offset is in milliseconds and 8.64E7 milliseconds make a day, so an offset
            // of 7,200,000 gives about 0.083 days.
            this.m_tz = raw / 8.64E7;
        }
        [com.ms.vjsharp.cor.JavaFlags(8)]
        public static int getGroupValue(com.quavavio.util.OLEDate d)
        {
            java.util.TimeZone tz = java.util.TimeZone.getDefault();
            long raw = tz.getRawOffset();
            double tz_fix = raw / 8.64E7;
            // Example: a value of 45000.95 with a 0.083-day offset becomes 45001.03, which is
            // reduced to the int 45001 as the local day.
            return com.ms.vjsharp.util.Utilities.doubleToInt(d.getDoubleValue() + tz_fix);
        }
        /* protected */
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override string getValueDisplay(int index)
        {
            // Shows only the short date of the sorted value, matching the day-level grouping.
            com.quavavio.util.OLEDate d = new com.quavavio.util.OLEDate(m_dest[index]);
            return SDKDisplayNames.getShortDateDisplay(d);
        }
        public override bool sameForGrouping(int index)
        {
            // Both rows are shifted by the same offset and cut to whole days, so with a zero
            // offset 45000.10 and 45000.90 fall in the same group even though compareDest orders
            // them.
            double x = m_tz + m_dest[index];
            double y = m_tz + m_dest[index - 1];
            return (com.ms.vjsharp.util.Utilities.doubleToInt(x) == com.ms.vjsharp.util.Utilities.doubleToInt(y)) ? true : false;
        }
        public override void swap(int x, int y)
        {
            double foo = m_dest[x];
            m_dest[x] = m_dest[y];
            m_dest[y] = foo;
        }
        public override void copy(int pos, int len)
        {
            java.lang.System.arraycopy(m_scratch, pos, m_dest, pos, len);
        }
        public override void setFrom(int src, int dest)
        {
            m_dest[dest] = m_scratch[src];
        }
        public override void saveScratch(int dest, int src)
        {
            m_scratch[src] = m_dest[dest];
        }
        public override int compareScratch(int x, int y)
        {
            if (m_ascending)
                return compare(m_scratch[x], m_scratch[y]);
            else
                return compare(m_scratch[y], m_scratch[x]);
        }
        public override int compareDest(int x, int y)
        {
            if (m_ascending)
                return compare(m_dest[x], m_dest[y]);
            else
                return compare(m_dest[y], m_dest[x]);
        }
        /// <summary>
        /// Plain three-way numeric comparison.
        /// </summary>
        private int compare(double x, double y)
        {
            if (x > y)
                return 1;
            if (x < y)
                return -1;
            return 0;
        }
    }
}
