/*
 * Sorts an item list by several sort keys at once and then builds a tree of group nodes from the
 * sorted result. createGrouping copies the items into a scratch array, builds one
 * PropertySortCollection column per key, and hands this object to MergeSort. MergeSort drives
 * saveScratch, setFrom and compareDest, and each of those calls moves the item list and every
 * column in lockstep, so row i means the same item in all of them. After the sort, makeNodes walks
 * the rows and starts a new node at each level whose leading group key differs from the previous
 * row. createCellValue is a separate static helper that wraps one item property in a cell value,
 * sharing the lazily built collators.
 */
namespace com.elrevia.starteam.gui.model.sort
{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tormelin/gui/model/sort/MergeSort+MergeSortCollection;")]
    public class ItemListSortCollection : MergeSort.MergeSortCollection
    {
        /// <summary>
        /// Row count seen by MergeSort; it stays 0 until createGrouping runs on a non-empty list.
        /// </summary>
        private int m_length;
        /// <summary>
        /// Merge buffer for items, one slot per row; MergeSort writes each merged run here with
        /// saveScratch before setFrom copies it back.
        /// </summary>
        private com.quavavio.starteam.Item[] m_scratch;
        private ItemCollection m_source;
        /// <summary>
        /// Set once both shared collators exist, so later calls reuse them instead of creating new
        /// ones.
        /// </summary>
        private static bool m_init;
        private static java.text.Collator m_caseSensitive;
        private static java.text.Collator m_caseInSensitive;
        /// <summary>
        /// One column per sort key, in the order of the sortInfo array. Earlier columns take
        /// priority in comparisons, and the leading group columns also define the tree levels.
        /// </summary>
        private PropertySortCollection[] m_data;
        public ItemListSortCollection(ItemCollection source)
            : base()
        {
            m_source = source;
        }
        public virtual int length()
        {
            return m_length;
        }
        /// <summary>
        /// Exchanges two rows in the item list and in every column, keeping all of them aligned.
        /// </summary>
        public virtual void swap(int x, int y)
        {
            com.quavavio.starteam.Item foo = m_source.getAt(x);
            m_source.setAt(x, m_source.getAt(y));
            m_source.setAt(y, foo);
            for (int i = 0; i < m_data.Length; i++)
                m_data[i].swap(x, y);
        }
        /// <summary>
        /// Restores rows pos through pos+len-1 from the scratch buffers; with pos 2 and len 3, rows
        /// 2, 3 and 4 are rewritten.
        /// </summary>
        public virtual void copy(int pos, int len)
        {
            for (int i = pos; i < pos + len; i++)
                m_source.setAt(i, m_scratch[i]);
            for (int j = 0; j < m_data.Length; j++)
                m_data[j].copy(pos, len);
        }
        /// <summary>
        /// Writes scratch slot src back into live row dest for the items and for each column;
        /// MergeSort calls it with equal arguments after a merge.
        /// </summary>
        public virtual void setFrom(int src, int dest)
        {
            m_source.setAt(dest, m_scratch[src]);
            for (int i = 0; i < m_data.Length; i++)
                m_data[i].setFrom(src, dest);
        }
        /// <summary>
        /// Reads live row dest and stores it in scratch slot src, for the items and for each
        /// column; MergeSort passes the run position to read first and the output position second.
        /// </summary>
        public virtual void saveScratch(int dest, int src)
        {
            m_scratch[src] = m_source.getAt(dest);
            for (int i = 0; i < m_data.Length; i++)
                m_data[i].saveScratch(dest, src);
        }
        /// <summary>
        /// Compares scratch slots key by key and returns the first non-zero result, so later keys
        /// only break ties; with no columns every pair compares equal.
        /// </summary>
        public virtual int compareScratch(int x, int y)
        {
            for (int i = 0; i < m_data.Length; i++)
            {
                int rc = m_data[i].compareScratch(x, y);
                if (rc != 0)
                    return rc;
            }
            return 0;
        }
        /// <summary>
        /// Same key-by-key rule as compareScratch, but on the live rows, which is what MergeSort
        /// and the grouping code use.
        /// </summary>
        public virtual int compareDest(int x, int y)
        {
            for (int i = 0; i < m_data.Length; i++)
            {
                int rc = m_data[i].compareDest(x, y);
                if (rc != 0)
                    return rc;
            }
            return 0;
        }
        /// <summary>
        /// Wraps one property of an item in a cell value chosen by the property's numeric type
        /// code; the display string is computed once and stored alongside the value. Codes 9 and 11
        /// keep the raw byte or int arrays, code 7 stores a day number, and any code not listed
        /// throws a RuntimeException carrying the code.
        /// </summary>
        public static CellValue createCellValue(com.quavavio.starteam.Item item, com.quavavio.starteam.GroupSortInfo info, com.quavavio.starteam.Property prop)
        {
            string display = SDKDisplayNames.getDisplayValue(item, prop);
            int ptype = prop.getTypeCode();
            switch (ptype)
            {
                case 9:
                {
                    return new ByteArrayCellValue(item.getByteArray(prop.getName()), display);
                }
                case 11:
                {
                    return new IntArrayCellValue(item.getIntArray(prop.getName()), display);
                }
                // For these codes, text comparison is used only when info is non-null and asks for
                // sorting by text value; otherwise the raw property value is wrapped.
                case 3:
                case 4:
                case 2:
                case 10:
                {
                    if (info != null && info.isByTextValue())
                    {
                        return new TextCellValue(display, getCollator(info.isCaseSensitive()), info.isCaseSensitive(), display);
                    }
                    return new CellValue(item.get(prop.getName()), display);
                }
                case 5:
                case 1:
                case 6:
                {
                    return new CellValue(item.get(prop.getName()), display);
                }
                // Always a text value: with a null info there is no collator and the value is
                // treated as case-sensitive, so TextCellValue does not lower-case it.
                case 8:
                {
                    java.text.Collator collator = (info == null) ? null : getCollator(info.isCaseSensitive());
                    bool caseSens = (info == null) || info.isCaseSensitive();
                    return new TextCellValue(display, collator, caseSens, display);
                }
                // Stores the day number from TimeCollection.getGroupValue rather than the full
                // date, so two times on the same local day compare equal.
                case 7:
                {
                    return new CellValue(new java.lang.Integer(TimeCollection.getGroupValue(item.getOLEDate(prop.getName()))), display);
                }
                default:
                {
                    throw new java.lang.RuntimeException(Res.formatKey(ResIDs.INVALID_PROPERTY_TYPE, new object[]{new java.lang.Integer(ptype)}));
                }
            }
        }
        /// <summary>
        /// Returns one of the two shared collators, building both on first use.
        /// </summary>
        private static java.text.Collator getCollator(bool caseSensitive)
        {
            initCollators();
            return (caseSensitive) ? m_caseSensitive : m_caseInSensitive;
        }
        /// <summary>
        /// Creates both collators together on the first call; the flag is set only after both
        /// assignments.
        /// </summary>
        private static void initCollators()
        {
            if (!m_init)
            {
                m_caseSensitive = L10N.createCollator(true);
                m_caseInSensitive = L10N.createCollator(false);
                m_init = true;
            }
        }
        /// <summary>
        /// Picks the column class for one sort key from the property's type constant; each column
        /// reads its values from the source list in its constructor.
        /// </summary>
        private static PropertySortCollection createColumn(ItemCollection source, com.quavavio.starteam.GroupSortInfo info)
        {
            // Resolves the property through the type of the first item, so the list must be
            // non-empty; createGrouping returns before reaching here on an empty list.
            com.quavavio.starteam.Property prop = source.getAt(0).getType().propertyForPID(info.getPropertyID());
            switch (prop.getTypeCode())
            {
                case com.quavavio.starteam.Property.Types.BINARY:
                {
                    return new ByteArrayCollection(source, info, prop);
                }
                case com.quavavio.starteam.Property.Types.IDARRAY:
                {
                    return new IntArrayCollection(source, info, prop);
                }
                // These types become text columns when the key asks to sort by text value, and int
                // columns otherwise.
                case com.quavavio.starteam.Property.Types.USER_ID:
                case com.quavavio.starteam.Property.Types.OBJECT_ID:
                case com.quavavio.starteam.Property.Types.ENUMERATED:
                case com.quavavio.starteam.Property.Types.VIEW_ID:
                {
                    if (info.isByTextValue())
                    {
                        return new TextCollection(source, info, prop);
                    }
                    return new IntCollection(source, info, prop);
                }
                case com.quavavio.starteam.Property.Types.COMMENT_ID:
                {
                    return new IntCollection(source, info, prop);
                }
                case com.quavavio.starteam.Property.Types.INT32:
                {
                    return new IntCollection(source, info, prop);
                }
                case com.quavavio.starteam.Property.Types.FLOAT64:
                {
                    return new DoubleCollection(source, info, prop);
                }
                case com.quavavio.starteam.Property.Types.TEXT:
                {
                    return new TextCollection(source, info, prop);
                }
                case com.quavavio.starteam.Property.Types.TIME:
                {
                    return new TimeCollection(source, info, prop);
                }
                default:
                {
                    throw new java.lang.RuntimeException(Res.formatKey(ResIDs.INVALID_PROPERTY_TYPE, new object[]{new java.lang.Integer(prop.getTypeCode())}));
                }
            }
        }
        /// <summary>
        /// Sorts the source list in place by all keys and returns the top-level group nodes. It
        /// returns null when the list is null or empty, or when the first key is not a grouping
        /// key.
        /// </summary>
        public virtual GroupNode[] createGrouping(com.quavavio.starteam.GroupSortInfo[] sortInfo)
        {
            if (m_source == null)
                return null;
            int length = m_source.size();
            if (length == 0)
                return null;
            m_length = length;
            // The scratch buffer starts as a copy of the current item order; each merge overwrites
            // the slots it uses before reading them.
            this.m_scratch = new com.quavavio.starteam.Item[length];
            for (int i = 0; i < length; i++)
                m_scratch[i] = m_source.getAt(i);
            m_data = new PropertySortCollection[sortInfo.Length];
            for (int i = 0; i < sortInfo.Length; i++)
                m_data[i] = createColumn(m_source, sortInfo[i]);
            // Must run after every column is built, since each call fans out to all columns.
            MergeSort.sort(this);
            GroupNode[] data = makeNodes(sortInfo);
            return data;
        }
        /// <summary>
        /// Builds the group tree over the sorted rows. Only the unbroken run of grouping keys at
        /// the start of the array becomes tree levels, and last holds the current node per level.
        /// Example with two group levels and rows (x,a), (x,a), (x,b), (y,a): row 0 creates root x
        /// and leaf a. Row 1 matches at both levels and increments leaf a. Row 2 differs at level 1
        /// and adds leaf b under x. Row 3 differs at level 0 and adds root y with leaf a.
        /// </summary>
        private GroupNode[] makeNodes(com.quavavio.starteam.GroupSortInfo[] info)
        {
            int llen = 0;
            for (int i = 0; i < info.Length; i++)
            {
                if (info[i].isGroup())
                    llen++;
                else
                {
                    break;
                }
            }
            if (llen == 0)
                return null;
            java.util.Vector rc = new java.util.Vector();
            GroupNode[] last = new GroupNode[llen];
            int top = llen - 1;
            int src = m_source.size();
            // Iterates in sorted order; each row either increments the current leaf or starts new
            // nodes from the first differing level down.
            for (int elem = 0; elem < src; elem++)
            {
                int foo = findMissMatch(elem, llen);
                // -1 means this row equals the previous one at every grouping level; row 0 never
                // takes this branch because findMissMatch returns 0 for it.
                if (foo == -1)
                    last[top].inc();
                else
                {
                    for (int i = foo; i < llen; i++)
                    {
                        PropertySortCollection col = m_data[i];
                        string val = col.getGroupName(elem);
                        object tag = null;
                        GroupNode node = null;
                        // Only the deepest level is built with the row index elem and 1; upper
                        // levels get just the name.
                        if (i == top)
                            node = new GroupNode(val, elem, 1, tag);
                        else
                            node = new GroupNode(val, tag);
                        // Nodes below the top level are attached to the current node one level up,
                        // which was either kept from earlier rows or created earlier in this loop.
                        if ((i != 0) && (last[i - 1] != null))
                            last[i - 1].addChild(node);
                        if (i == 0)
                            rc.addElement(node);
                        last[i] = node;
                    }
                }
            }
            GroupNode[] data = new GroupNode[rc.size()];
            rc.copyInto(data);
            return data;
        }
        /// <summary>
        /// Returns the first level, among the first depth columns, where row index differs from the
        /// row before it, or -1 if none. Row 0 and negative indices return 0, so the first row
        /// starts a full path.
        /// </summary>
        private int findMissMatch(int index, int depth)
        {
            if (index <= 0)
                return 0;
            int fd = -1;
            for (int i = 0; i < depth; i++)
            {
                PropertySortCollection pc = m_data[i];
                if (!pc.sameForGrouping(index))
                {
                    fd = i;
                    break;
                }
            }
            return fd;
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
