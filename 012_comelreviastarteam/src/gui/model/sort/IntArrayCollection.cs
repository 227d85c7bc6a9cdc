/*
 * Sorting data for an int-array property, built like the other collections here. Each item's array
 * is stored in both m_dest and m_scratch, the overrides move and compare entries by index, and
 * descending order swaps the compare arguments.
 */
using com.quavavio.starteam;
namespace com.elrevia.starteam.gui.model.sort
{
    public class IntArrayCollection : PropertySortCollection
    {
        /// <summary>
        /// m_dest is the working order changed by swap, copy and setFrom. m_scratch is read by
        /// copy, setFrom and compareScratch, and written only by saveScratch.
        /// </summary>
        private int[][] m_dest;
        private int[][] m_scratch;
        private bool m_ascending;
        
        /// <summary>
        /// A missing value sorts as an empty array.
        /// </summary>
        public IntArrayCollection(ItemCollection list, GroupSortInfo info, Property prop) : 
                base(list, info, prop)
        {
            m_ascending = info.isAscending();
            int len = this.length();
            this.m_dest = new int[len][];
            this.m_scratch = new int[len][];
            for (int i = 0; i < len; i++)
            {
                // The value must be an int[] or null; any other type fails the cast.
                int[] val_Renamed = (int[])list.getAt(i).getByProperty(prop);
                if (val_Renamed == null)
                    val_Renamed = new int[0];
                m_dest[i] = val_Renamed;
                m_scratch[i] = val_Renamed;
            }
        }
        
        public override void  swap(int x, int y)
        {
            int[] temp = m_dest[x];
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
        /// The value flows from m_dest[dest] into m_scratch[src].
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
        /// Orders by array length first, then element by element for arrays of equal length.
        /// For example, lengths 2 and 5 give -3.
        /// </summary>
        private int compare(int[] x, int[] y)
        {
            if (x.Length != y.Length)
                return x.Length - y.Length;
            for (int i = 0; i < x.Length; i++)
            {
                // Equal lengths are compared element by element, and only the first differing
                // element counts: {1, 9} against {2, 0} gives -1 at index 0.
                if (x[i] != y[i])
                    return x[i] < y[i] ? -1 : 1;
            }
            return 0;
        }
    }
}
