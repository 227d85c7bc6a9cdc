/*
 * Sorts items by a numeric or date property. The constructor converts each item's value to a
 * double and fills m_dest and m_scratchpad with identical copies. The overrides then swap, copy
 * and compare those doubles by index, reversing the operands when m_bAscending is false.
 */
using System;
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
    internal partial class DoubleCollection : PropertySortCollection
    {
        public DoubleCollection(ItemList items, GroupSortInfo info, Property prop) :
            base(items, info, prop)
        {

            this.m_bAscending = info.isAscending();
            int len = items.size();
            this.m_dest = new double[len];
            // Both arrays hold one slot per item, using the same indexes as items.
            this.m_scratchpad = new double[len];
            for (int nItem = 0; nItem < len; ++nItem)
            {
                // Each value must be an OLEDate, which is converted through getDoubleValue, or a
                // java.lang.Double; a null value or any other type makes the cast below throw.
                Object value = items.getAt(nItem).getByProperty(prop);
                double t = 0.0;
                if (value is OLEDate)
                {
                    t = ((OLEDate)value).getDoubleValue();
                }
                else
                {
                    t = ((java.lang.Double)value).doubleValue();
                }
                this.m_dest[nItem] = t;
                this.m_scratchpad[nItem] = t;
            }
        }
        public override void swap(int x, int y)
        {

            double temp = this.m_dest[x];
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
        /// NaN is neither greater nor less than any value, so it compares equal to every value.
        /// Descending example: compare on m_dest values 1.0 and 2.0 calls comp(2.0, 1.0), which
        /// gives 1.
        /// </summary>
        private int comp(double x, double y)
        {

            if (x > y)
                return 1;
            else if (x < y)
                return -1;
            else
                return 0;
        }
    }
}
