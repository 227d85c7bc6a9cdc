/*
 * Sorting data for a byte-array property. The constructor puts each item's value into two parallel
 * arrays, m_dest and m_scratch. The overrides let a caller move entries within or between them by
 * index and compare entries, with descending order made by swapping the arguments.
 */
using com.quavavio.starteam;
namespace com.elrevia.starteam.gui.model.sort
{
    public class ByteArrayCollection : PropertySortCollection
    {
        /// <summary>
        /// m_dest holds the working order. swap touches only m_dest, copy and setFrom fill it from
        /// m_scratch, and saveScratch writes back into m_scratch.
        /// </summary>
        private sbyte[][] m_dest;
        private sbyte[][] m_scratch;
        private bool m_ascending;
        
        /// <summary>
        /// A missing value sorts as an empty array.
        /// </summary>
        public ByteArrayCollection(ItemCollection list, GroupSortInfo info, Property prop) : 
                base(list, info, prop)
        {
            m_ascending = info.isAscending();
            int len = this.length();
            this.m_dest = new sbyte[len][];
            this.m_scratch = new sbyte[len][];
            for (int i = 0; i < len; i++)
            {
                // The value is cast to sbyte[], so a property holding any other type fails here.
                sbyte[] val_Renamed = (sbyte[])list.getAt(i).getByProperty(prop);
                if (val_Renamed == null)
                    val_Renamed = new sbyte[0];
                m_dest[i] = val_Renamed;
                m_scratch[i] = val_Renamed;
            }
        }
        
        public override void  swap(int x, int y)
        {
            sbyte[] temp = m_dest[x];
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
        /// dest indexes m_dest and src indexes m_scratch, so the value flows from m_dest into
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
        /// A longer array always ranks higher, whatever its content. Equal lengths compare bytes as
        /// signed values, so {-1} sorts before {1}, and {5} sorts before {0, 0}.
        /// </summary>
        private int compare(sbyte[] x, sbyte[] y)
        {
            if (x.Length > y.Length)
                return 1;
            if (x.Length < y.Length)
                return - 1;
            for (int i = 0; i < x.Length; i++)
            {
                if (x[i] > y[i])
                    return 1;
                if (x[i] < y[i])
                    return - 1;
            }
            return 0;
        }
    }
}
