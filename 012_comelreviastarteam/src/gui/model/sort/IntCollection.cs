/*
 * Sorting data for an integer property. Each item's Integer value is unboxed into both m_dest and
 * m_scratch. Compares return the difference of two values, so only its sign carries the order.
 */
using com.quavavio.starteam;
namespace com.elrevia.starteam.gui.model.sort
{
    public class IntCollection : PropertySortCollection
    {
        private int[] m_dest;
        private int[] m_scratch;
        private bool m_ascending;
        
        public IntCollection(ItemCollection list, GroupSortInfo info, Property prop) : 
                base(list, info, prop)
        {
            // The true default gives way at once to the sort info's direction.
            m_ascending = true;
            m_ascending = info.isAscending();
            int len = this.length();
            this.m_dest = new int[len];
            this.m_scratch = new int[len];
            for (int i = 0; i < len; i++)
            {
                // Each property value must be a non-null java.lang.Integer for the cast and the
                // intValue call.
                int val_Renamed = ((java.lang.Integer)list.getAt(i).getByProperty(prop)).intValue();
                m_dest[i] = val_Renamed;
                m_scratch[i] = val_Renamed;
            }
        }
        
        public override void  swap(int x, int y)
        {
            int temp = m_dest[x];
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
        
        public override void  saveScratch(int dest, int src)
        {
            m_scratch[src] = m_dest[dest];
        }
        
        public override int compareScratch(int x, int y)
        {
            // The difference gives the order: ascending with 3 at x and 7 at y returns -4, and
            // descending returns 4.
            if (m_ascending)
                return m_scratch[x] - m_scratch[y];
            else
                return m_scratch[y] - m_scratch[x];
        }
        
        public override int compareDest(int x, int y)
        {
            if (m_ascending)
                return m_dest[x] - m_dest[y];
            else
                return m_dest[y] - m_dest[x];
        }
    }
}
