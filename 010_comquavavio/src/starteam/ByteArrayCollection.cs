/*
 * Sorts items by a property whose values are byte arrays. It supplies the per-element operations
 * that the PropertySortCollection overrides need: swapping, copying and comparing entries of
 * m_dest and of its parallel m_scratchpad by index. Comparisons follow m_bAscending by swapping
 * the operands, and instanceInit sets m_bAscending to ascending.
 */
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;
using com.quavavio.starteam;
using com.quavavio.util;
using java.net;
using java.io;
using javax.crypto;
using javax.crypto.spec;
namespace com.quavavio.starteam
{
    [JavaFlags(32)]
    internal partial class ByteArrayCollection : PropertySortCollection
    {
        public override void swap(int x, int y)
        {

            // Only the array references are exchanged; the byte contents themselves are not
            // copied.
            sbyte[] temp = this.m_dest[x];
            this.m_dest[x] = this.m_dest[y];
            this.m_dest[y] = temp;
        }
        public override void copySequence(int pos, int len)
        {

            java.lang.System.arraycopy(this.m_scratchpad, pos, this.m_dest, pos, len);
        }

        public override void setFromScratchpad(int src, int dest)
        {

            this.m_dest[dest] = this.m_scratchpad[src];
        }

        public override void saveToScratchpad(int dest, int src)
        {

            // Reads m_dest at the first argument and writes m_scratchpad at the second.
            this.m_scratchpad[src] = this.m_dest[dest];
        }

        public override int compareScratchpad(int x, int y)
        {

            return this.m_bAscending ? this.comp(this.m_scratchpad[x], this.m_scratchpad[y]) : this.comp(this.m_scratchpad[y], this.m_scratchpad[x]);
        }

        public override int compare(int x, int y)
        {

            return this.m_bAscending ? this.comp(this.m_dest[x], this.m_dest[y]) : this.comp(this.m_dest[y], this.m_dest[x]);
        }

        /// <summary>
        /// Orders by length first, so a shorter array sorts before a longer one whatever its
        /// content. Arrays of equal length are compared element by element as signed bytes. For
        /// example {1,2} &lt; {0,0,0} and {-1} &lt; {1}, while equal arrays give 0.
        /// </summary>
        private int comp(sbyte[] x, sbyte[] y)
        {

            if (x.Length > y.Length)
            {
                return 1;
            }
            else if (x.Length < y.Length)
            {
                return -1;
            }
            for (int pos = 0; pos < x.Length; ++pos)
            {
                if (x[pos] > y[pos])
                {
                    return 1;
                }
                else if (x[pos] < y[pos])
                {
                    return -1;
                }
            }
            return 0;
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JavaFlags(32770)]
        private void instanceInit()
        {
            //----- Instance initialization

            m_bAscending = true;
        }
    }
}
