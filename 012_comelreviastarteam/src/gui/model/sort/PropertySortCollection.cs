/*
 * Base for one sort-key column: it keeps the shared item list, the key's sort info and the
 * property, and leaves storage, moves and comparisons to subclasses. Grouping code asks it whether
 * a row matches the previous row and for the label of a row's group. ItemListSortCollection
 * rearranges the item list itself during the sort, so once the sort finishes an index here means a
 * sorted row.
 */
namespace com.elrevia.starteam.gui.model.sort
{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tormelin/gui/model/sort/MergeSort+MergeSortCollection;")]
    public abstract class PropertySortCollection : MergeSort.MergeSortCollection
    {
        private ItemCollection m_list;
        private com.quavavio.starteam.GroupSortInfo m_info;
        private com.quavavio.starteam.Property m_prop;
        private int m_len;
        public PropertySortCollection(ItemCollection source, com.quavavio.starteam.GroupSortInfo info, com.quavavio.starteam.Property prop)
            : base()
        {
            m_list = source;
            m_info = info;
            m_prop = prop;
            // Length is fixed at construction, so the list must not change size while this column
            // is in use.
            m_len = source.size();
        }
        /* protected */
        public virtual ItemCollection getItemList()
        {
            return m_list;
        }
        /* protected */
        public virtual com.quavavio.starteam.GroupSortInfo getGroupSortInfo()
        {
            return m_info;
        }
        /* protected */
        public virtual com.quavavio.starteam.Property getProperty()
        {
            return m_prop;
        }
        /// <summary>
        /// Builds the group label from the GROUP_NAME resource pattern, filled with the property's
        /// display name and the row's display value.
        /// </summary>
        public virtual string getGroupName(int index)
        {

            return Res.formatKey(ResIDs.GROUP_NAME, new object[] { SDKDisplayNames.getPropertyDisplayName(m_prop), this.getValueDisplay(index) });
        }
        public abstract void swap(int x, int y);
        public abstract void copy(int pos, int len);
        public abstract void setFrom(int src, int dest);
        public abstract void saveScratch(int dest, int scratch);
        public abstract int compareScratch(int x, int y);
        public abstract int compareDest(int x, int y);
        public virtual int length()
        {
            return m_len;
        }
        /* protected */
        public virtual string getValueDisplay(int index)
        {
            // Reads from the item list, not from the subclass arrays, so it relies on the list
            // having been moved in lockstep with this column.
            com.quavavio.starteam.Item item = m_list.getAt(index);
            return SDKDisplayNames.getDisplayValue((com.quavavio.starteam.TypedResource)item, m_prop);
        }
        /// <summary>
        /// Compares the row with the one above it through compareDest, so index must be at least 1;
        /// findMissMatch returns before calling it for row 0.
        /// </summary>
        public virtual bool sameForGrouping(int index)
        {
            return (compareDest(index, index - 1) == 0) ? true : false;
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
