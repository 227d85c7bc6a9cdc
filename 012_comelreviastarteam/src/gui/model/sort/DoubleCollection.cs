/*
 * Sorting data for a numeric or date property, held as doubles. Each item's value goes into both
 * m_dest and m_scratch, and the overrides swap, copy and compare entries by index for a caller.
 * Argument order is reversed when the sort is descending.
 */
using System;
using com.quavavio.starteam;
using com.quavavio.util;
namespace com.elrevia.starteam.gui.model.sort
{
    public class DoubleCollection : PropertySortCollection
    {
        private double[] m_dest;
        private double[] m_scratch;
        private bool m_ascending;
        
        public DoubleCollection(ItemCollection list, GroupSortInfo info, Property prop) : 
                base(list, info, prop)
        {
            // The true default is replaced at once by the sort info's direction.
            m_ascending = true;
            m_ascending = info.isAscending();
            int len = list.size();
            this.m_dest = new double[len];
            this.m_scratch = new double[len];
            for (int i = 0; i < len; i++)
            {
                object byProperty = list.getAt(i).getByProperty(prop);
                double val_Renamed = 0.0;
                // OLEDate values become their double form, so dates sort as numbers on the same
                // scale as plain Doubles. Any other value must be a non-null java.lang.Double.
                if (byProperty is OLEDate)
                {
                    val_Renamed = ((OLEDate) byProperty).getDoubleValue();
                }
                else
                {
                    // This SHOULD always be a Double
                    val_Renamed = ((java.lang.Double) byProperty).doubleValue();
                }
                m_dest[i] = val_Renamed;
                m_scratch[i] = val_Renamed;
            }
        }
        
        public override void  swap(int x, int y)
        {
            double temp = m_dest[x];
            m_dest[x] = m_dest[y];
            m_dest[y] = temp;
        }
        
        public override void  copy(int pos, int len)
        {
            java.lang.System.arraycopy(m_scratch, pos, m_dest, pos, len);
        }
        
        public override void  setFrom(int src, int dest)
        {
            m_dest[dest] = m_scratch[src];
        }
        
        /// <summary>
        /// dest indexes m_dest and src indexes m_scratch; the value moves from m_dest into
        /// m_scratch.
        /// </summary>
        public override void  saveScratch(int dest, int src)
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
        /// A plain three-way compare, in which NaN is neither greater nor less, so it compares
        /// equal to every value. For descending order with 2.5 at x and 1.0 at y, compareDest calls
        /// compare(1.0, 2.5) and returns -1.
        /// </summary>
        private int compare(double x, double y)
        {
            if (x > y)
                return 1;
            if (x < y)
                return - 1;
            return 0;
        }
    }
}
