/*
 * Keeps one text sort-key column as two parallel string arrays, both seeded with each item's
 * display value: m_dest in current row order and m_scratch as the merge buffer. MergeSort moves
 * rows between them through saveScratch and setFrom. compareDest orders rows with the locale
 * collator when one was created, ascending or descending as the key's sort info says.
 */
namespace com.elrevia.starteam.gui.model.sort
{
    public class TextCollection : PropertySortCollection
    {
        private string[] m_dest;
        private string[] m_scratch;
        private bool m_ascending = true;
        private java.text.Collator m_collator = null;
        public TextCollection(ItemCollection list, com.quavavio.starteam.GroupSortInfo info, com.quavavio.starteam.Property prop)
            : base(list, info, prop)
        {
            // The collator is built for the key's case setting, and each column creates its own.
            m_collator = L10N.createCollator(info.isCaseSensitive());
            m_ascending = info.isAscending();
            int length = list.size();
            this.m_dest = new string[length];
            this.m_scratch = new string[length];
            for (int i = 0; i < length; i++)
            {
                string foo = SDKDisplayNames.getDisplayValue((com.quavavio.starteam.TypedResource)list.getAt(i), prop);
                // Without a collator, case-insensitive keys are stored lower-cased so the plain
                // string comparison ignores case.
                if ((m_collator == null) && !info.isCaseSensitive())
                    foo = com.ms.vjsharp.lang.StringImpl.toLowerCase(foo);
                m_dest[i] = foo;
                m_scratch[i] = foo;
            }
        }
        public override void swap(int x, int y)
        {
            string foo = m_dest[x];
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
                return com.ms.vjsharp.lang.StringImpl.compareTo(m_scratch[x], m_scratch[y]);
            else
                return com.ms.vjsharp.lang.StringImpl.compareTo(m_scratch[y], m_scratch[x]);
        }
        public override int compareDest(int x, int y)
        {
            // Descending order swaps the operands: with ascending false, compareDest(2, 5)
            // compares row 5 against row 2.
            int tmp_x = (m_ascending) ? x : y;
            int tmp_y = (m_ascending) ? y : x;
            if (m_collator == null)
                return com.ms.vjsharp.lang.StringImpl.compareTo(m_dest[tmp_x], m_dest[tmp_y]);
            else
                return m_collator.compare(m_dest[tmp_x], m_dest[tmp_y]);
        }
    }
}
