using System;
using System.Collections;
using System.ComponentModel;
using DevExpress.Data;
using com.elrevia.starteam.gui;
using com.elrevia.starteam.gui.model;
namespace com.elrevia.starteam.gui
{
    /// <summary>
    /// This is an adapter for making an ItemCollection appear
    /// to the rest of the world as an IXtraList.  We don't want
    /// to use a DataView because it does operations that can be
    /// really expensive for large data sets (.Contains for instance
    /// does a linear search).  The grid classes depend, of course,
    /// on this class so that they don't go off and do something
    /// stupid...
    /// </summary>      
    public class GridItems : IXtraList, IList, IXtraSortableEx
    {
        /// <summary>
        /// Only suppresses the SortCollection setter, so sort changes the grid pushes while
        /// updating never reach the filter. Nothing else is blocked.
        /// </summary>
        public virtual void BeginUpdate()
        {
            this.m_updating = true;
        }
        
        /// <summary>
        /// Clears the flag unconditionally; nested Begin/End pairs are not counted, so the first
        /// EndUpdate reopens the setter.
        /// </summary>
        public virtual void EndUpdate()
        {
            this.m_updating = false;
        }
        
        public virtual com.quavavio.starteam.Items getItems()
        {
            return m_items;
        }
        
        /// <summary>
        /// A null value becomes an empty collection, so m_items is never null and Count, GetRow and
        /// the finders need no null check.
        /// </summary>
        public virtual void setItems(com.quavavio.starteam.Items value)
        {
            if ((value == null))
            {
                m_items = new com.elrevia.starteam.gui.model.ItemCollection();
            }
            else
            {
                m_items = new com.elrevia.starteam.gui.model.ItemCollection(value);
            }
        }
        
        /// <summary>
        /// This returns the index (relative to all of the items)
        /// of the given item.  Note that it is -1 if the item
        /// can't be found.
        /// </summary>
        /// <param name="itemID">ID of the item to find</param>
        public virtual int findItemByID(int itemID)
        {
            // Linear scan over every item; the first match wins, so with duplicate IDs only the
            // lowest index is returned. Null entries are skipped.
            int found = -1;
            int numItems = this.m_items.size();
            for (int i = 0; (i < numItems); i++)
            {
                com.quavavio.starteam.Item item = this.m_items.getAt(i);
                if (((item != null) 
                            && (item.getItemID() == itemID)))
                {
                    found = i;
                    break;
                }
            }
            return found;
        }
        
        /// <summary>
        /// Like findItemByID but matches through sameFile, which receives every entry, nulls
        /// included. Returns -1 when nothing matches.
        /// </summary>
        public virtual int findNIVFile(ItemGrid.NIVFile file)
        {
            int found = -1;
            int numItems = this.m_items.size();
            for (int i = 0; (i < numItems); i++)
            {
                com.quavavio.starteam.Item item = this.m_items.getAt(i);
                if (file.sameFile(item))
                {
                    found = i;
                    break;
                }
            }
            return found;
        }
        
        public virtual com.quavavio.starteam.Filter getFilter()
        {
            return m_filter;
        }
        
        /// <summary>
        /// This sets up the filter and all resultant data structures
        /// associated with it.
        /// </summary>
        /// <param name="value">the new filter</param>
        public virtual void setFilter(com.quavavio.starteam.Filter value)
        {
            // The descriptors are rebuilt from scratch, so a null filter leaves the grid with no
            // columns at all.
            this.m_filter = value;
            this.m_props = new PropertyDescriptorCollection(new PropertyDescriptor[0]);
            if ((m_filter != null))
            {
                com.quavavio.starteam.Type type = m_filter.getType();
                com.quavavio.starteam.ColumnInfo[] showing = m_filter.getColumnInfo();
                // Visible columns come first, in filter order, so column index N in the grid maps
                // to m_props[N] for GetRowValue and getProperty.
                for (int i = 0; (i < showing.Length); i++)
                {
                    com.quavavio.starteam.ColumnInfo col = showing[i];
                    com.quavavio.starteam.Property p = type.propertyForPID(col.getPropertyID());
                    m_props.Add(new ItemPropertyDescriptor(p));
                }
                com.quavavio.starteam.GroupSortInfo[] sortInfo = m_filter.getGroupSortInfo();
                if ((sortInfo != null))
                {
                    // Sort or group properties that are not visible still need a descriptor,
                    // because cacheSortCollection looks one up for every GroupSortInfo. These
                    // extra descriptors are appended after the visible ones.
                    for (int i = 0; (i < sortInfo.Length); i++)
                    {
                        com.quavavio.starteam.GroupSortInfo info = sortInfo[i];
                        if ((GridItems.showing(info.getPropertyID(), showing) == false))
                        {
                            com.quavavio.starteam.Property p = type.propertyForPID(info.getPropertyID());
                            m_props.Add(new ItemPropertyDescriptor(p));
                        }
                    }
                }
            }
            // Must run after m_props is filled, since it resolves each sort pid against m_props.
            this.cacheSortCollection();
        }
        
        /// <summary>
        /// A null column array counts as showing nothing.
        /// </summary>
        public static bool showing(int pid, com.quavavio.starteam.ColumnInfo[] cols)
        {
            if ((cols != null))
            {
                for (int i = 0; (i < cols.Length); i++)
                {
                    if ((cols[i].getPropertyID() == pid))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        
        /// <summary>
        /// This stuff takes our Items and does sorting and grouping
        /// based on the appropriate data in the filter.
        /// </summary>
        public virtual void doSorting()
        {
            // m_groups becomes null whenever the filter is absent. The group walkers treat null as
            // having no groups.
            if (((m_items != null) 
                        && (m_filter != null)))
            {
                com.elrevia.starteam.gui.model.sort.ItemListSortCollection sorter = new com.elrevia.starteam.gui.model.sort.ItemListSortCollection(m_items);
                com.quavavio.starteam.GroupSortInfo[] info = m_filter.getGroupSortInfo();
                this.m_groups = sorter.createGrouping(info);
                // Identifiers are cached here so getRowHandleForGroupNode can match nodes with
                // sameNode.
                com.elrevia.starteam.gui.model.GroupNode.cacheObjectIdentifiers(m_groups);
            }
            else
            {
                m_groups = null;
            }
        }
        
        /// <summary>
        /// This was added to comply with several interfaces and
        /// it just returns the existing PropertyDescriptorCollection.
        /// </summary>
        public virtual PropertyDescriptorCollection GetColumns()
        {
            return m_props;
        }
        
        /// <summary>
        /// This returns the item at a given index.
        /// </summary>
        public virtual Object GetRow(int rowIndex)
        {
            // The index is into the full unsorted collection. Sorting lives only in m_groups and
            // never reorders m_items.
            return this.m_items.getAt(rowIndex);
        }
        
        /// <summary>
        /// Since we can't edit items in our current incarnation, this
        /// just returns the data check in ItemCollection.
        /// </summary>
        public virtual Object GetRowValue(int rowIndex, int columnIndex)
        {
            // The column index must be within m_props, whose order is fixed by setFilter.
            PropertyDescriptor desc = m_props[columnIndex];
            return desc.GetValue(this.m_items.getAt(rowIndex));
        }
        
        /// <summary>
        /// Just throws when set.
        /// </summary>
        public virtual void SetRowValue(int rowIndex, int columnIndex, Object newValue)
        {
            this.readOnlyErr();
        }
        
        /// <summary>
        /// Gets the property at a certain point in the collection
        /// of properties for this grid.
        /// </summary>
        public virtual com.quavavio.starteam.Property getProperty(int column)
        {
            // The cast holds because setFilter adds only ItemPropertyDescriptor entries.
            ItemPropertyDescriptor desc = (((ItemPropertyDescriptor)(m_props[column])));
            return desc.getProperty();
        }
        
        /// <summary>
        /// Every mutator goes through this method, so the list stays fixed in both size and
        /// content.
        /// </summary>
        private void readOnlyErr()
        {
            throw new java.lang.RuntimeException("GridItems is readonly");
        }
        public virtual void Clear()
        {
            this.readOnlyErr();
        }
        
        public virtual int Add(System.Object o)
        {
            this.readOnlyErr();
            // Never reached, because readOnlyErr always throws.
            return 0;
        }
        
        public virtual void Insert(int idx, Object o)
        {
            this.readOnlyErr();
        }
        
        public virtual bool IsReadOnly
        {
            get
            {
                return true;
            }
        }
        
        public virtual bool IsFixedSize
        {
            get
            {
                return true;
            }
        }
        
        public virtual int Count
        {
            get
            {
                return m_items.size();
            }
        }
        
        public virtual void Remove(Object o)
        {
            this.readOnlyErr();
        }
        
        public virtual void RemoveAt(int i)
        {
            this.readOnlyErr();
        }
        
        public virtual bool IsSynchronized
        {
            get
            {
                return false;
            }
        }
        
        public virtual Object SyncRoot
        {
            get
            {
                return this;
            }
        }
        
        public virtual void CopyTo(System.Array a, int start)
        {
            int count = m_items.size();
            for (int ix = 0; (ix < count); ix++)
            {
                a.SetValue(m_items.getAt(ix), (start + ix));
            }
        }
        
        /// <summary>
        /// Uses Equals, whereas IndexOf uses reference identity, so the two can disagree for an
        /// object equal to an item but not the same instance.
        /// </summary>
        public virtual bool Contains(Object o)
        {
            if ((o == null))
            {
                return false;
            }
            int count = m_items.size();
            for (int ix = 0; (ix < count); ix++)
            {
                com.quavavio.starteam.Item next = m_items.getAt(ix);
                if ((o.Equals(next) != false))
                {
                    return true;
                }
            }
            return false;
        }
        
        public virtual int IndexOf(Object o)
        {
            if ((o == null))
            {
                return -1;
            }
            int count = m_items.size();
            for (int ix = 0; (ix < count); ix++)
            {
                com.quavavio.starteam.Item next = m_items.getAt(ix);
                if ((o == next))
                {
                    return ix;
                }
            }
            return -1;
        }
        
        public virtual Object this[int index]
        {
            get
            {
                return m_items.getAt(index);
            }
            set
            {
                this.readOnlyErr();
            }
        }
        
        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            return new ItemsEnumerator(m_items);
        }
        
        /// <summary>
        /// hack for supporting sorting and grouping properly
        /// for this collection we support sorting.
        /// </summary>
        public virtual bool SupportsSorting
        {
            get
            {
                return true;
            }
        }
        
        public virtual bool CanSortColumn(System.ComponentModel.PropertyDescriptor pd)
        {
            return true;
        }
        
        /// <summary>
        /// the grid doesn't like this being null so cache it.
        /// </summary>
        public virtual DevExpress.Data.SortColumnInfoCollection SortCollection
        {
            get
            {
                return this.m_sort;
            }
            set
            {
                // Sort changes the grid pushes between BeginUpdate and EndUpdate are dropped
                // completely; m_sort is not updated either.
                if ((m_updating == true))
                {
                    return;
                }
                this.m_sort = value;
                com.quavavio.starteam.Filter filter = this.getFilter();
                if ((filter == null))
                {
                    return;
                }
                // The filter's sort info is rebuilt from the grid collection. At most 4 entries
                // are kept, and any descriptor that is not an ItemPropertyDescriptor is skipped
                // without counting.
                filter.clearGroupSortInfo();
                System.Collections.IEnumerator it = m_sort.GetEnumerator();
                int numSorts = 0;
                while (it.MoveNext())
                {
                    if ((numSorts >= 4))
                    {
                        break;
                    }
                    if ((it.Current is SortColumnInfo))
                    {
                        DevExpress.Data.SortColumnInfo sort = ((DevExpress.Data.SortColumnInfo)(it.Current));
                        if (((sort != null) 
                                    && (sort.PropertyDescriptor is ItemPropertyDescriptor)))
                        {
                            ItemPropertyDescriptor desc = (((ItemPropertyDescriptor)(sort.PropertyDescriptor)));
                            if ((desc != null))
                            {
                                DevExpress.Data.ColumnSortOrder order = sort.Order;
                                com.quavavio.starteam.Property property = desc.getProperty();
                                System.String name = property.getName();
                                // Every entry is appended as a sort, never as a group.
                                bool groupss = false;
                                filter.appendGroupSortInfo(groupss, name, DevExpress.Data.ColumnSortOrder.Ascending.Equals(order));
                                ++numSorts;
                            }
                        }
                    }
                }
                // filter is the same object as m_filter, so this assignment has no effect. m_props
                // and m_sort are not rebuilt here.
                m_filter = filter;
                this.doSorting();
                if ((m_grid != null))
                {
                    // Pushes the edited filter back into the grid UI after regrouping.
                    m_grid.syncUIFromFilter();
                }
            }
        }
        
        private void cacheSortCollection()
        {
            if (((m_filter == null) 
                        || (m_filter.getGroupSortInfo() == null)))
            {
                this.m_sort = new DevExpress.Data.SortColumnInfoCollection(new DevExpress.Data.SortColumnInfo[0]);
            }
            else
            {
                com.quavavio.starteam.GroupSortInfo[] grouping = m_filter.getGroupSortInfo();
                // A pid with no descriptor in m_props yields a SortColumnInfo with a null
                // descriptor.
                DevExpress.Data.SortColumnInfo[] info = new DevExpress.Data.SortColumnInfo[grouping.Length];
                for (int i = 0; (i < grouping.Length); i++)
                {
                    com.quavavio.starteam.GroupSortInfo gs = grouping[i];
                    PropertyDescriptor desc = this.getDescriptorForPID(gs.getPropertyID());
                    DevExpress.Data.ColumnSortOrder o = ((gs.isAscending() == false) 
                                ? DevExpress.Data.ColumnSortOrder.Descending
                                : DevExpress.Data.ColumnSortOrder.Ascending);
                    info[i] = new DevExpress.Data.SortColumnInfo(desc, o);
                }
                m_sort = new DevExpress.Data.SortColumnInfoCollection(info);
            }
        }
        
        /// <summary>
        /// Helper routine to go from a pid to a PropertyDescriptor.  This
        /// is pretty expensive.
        /// </summary>
        /// <param name="id">pid to look you up dude</param>
        private System.ComponentModel.PropertyDescriptor getDescriptorForPID(int id)
        {
            int count = m_props.Count;
            for (int ix = 0; (ix < count); ix++)
            {
                ItemPropertyDescriptor pd = (((ItemPropertyDescriptor)(m_props[ix])));
                if ((pd.getProperty().getID() == id))
                {
                    return pd;
                }
            }
            return null;
        }
        
        /// <summary>
        /// Group rows have negative handles. A handle that maps to no node gives an empty string.
        /// </summary>
        public virtual System.String getGroupRowText(int rowHandle)
        {
            com.elrevia.starteam.gui.model.GroupNode node = this.getGroupNodeFromRowHandle(rowHandle);
            if ((node != null))
            {
                return this.getGroupNodeText(node);
            }
            return "";
        }
        
        /// <summary>
        /// nodeID must be an object[], because the cast throws otherwise. If no node is found, 0 is
        /// returned, which is the first data row rather than a group.
        /// </summary>
        public virtual int getRowHandleForGroupNode(System.Object nodeID)
        {
            object[] id = ((object[])(nodeID));
            int[] n = new int[1];
            n[0] = 0;
            if ((this.findGroupNode(id, this.m_groups, n) != false))
            {
                return n[0];
            }
            else
            {
                return 0;
            }
        }
        
        /// <summary>
        /// Since a two dimensional group is not possible, this method will
        /// find only the first group that matches that object identifier.
        /// This really makes no sense to me... since if there are multiple groups,
        /// you'll never find them all -- but I guess 1 is better than 0.
        /// </summary>
        private bool findGroupNode(System.Object[] id, com.elrevia.starteam.gui.model.GroupNode[] nodes, int[] count)
        {
            if ((nodes == null))
            {
                return false;
            }
            for (int ix = 0; (ix < nodes.Length); ix++)
            {
                // Each node visited moves the handle one lower, so the first node depth-first is
                // -1, its first child is -2, and so on.
                count[0] = (count[0] + -1);
                if ((this.sameNode(id, nodes[ix]) != false))
                {
                    return true;
                }
                if ((this.findGroupNode(id, nodes[ix].getChildren(), count) != false))
                {
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// helper routine to boolean easier
        /// </summary>
        private bool sameNode(System.Object[] id, com.elrevia.starteam.gui.model.GroupNode node)
        {
            // Assumes identifiers are object[], which cacheObjectIdentifiers is expected to have
            // set. Elements are compared with Equals, so a null element in id throws.
            System.Object nodeID = node.getObjectIdentifier();
            System.Object[] nodeName = ((object[])(nodeID));
            if ((id.Length == nodeName.Length))
            {
                for (int ix = 0; (ix < id.Length); ix++)
                {
                    if ((id[ix].Equals(nodeName[ix]) == false))
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Interesting... if they REALLY did sort of a tree table, we can
        /// walk and produce the row handle for this node just as easy.  This
        /// stuff is constant space so we wouldn't even blow memory.
        /// </summary>
        /// <param name="rowHandle">negatively indexed int</param>
        public virtual com.elrevia.starteam.gui.model.GroupNode getGroupNodeFromRowHandle(int rowHandle)
        {
            if ((rowHandle >= 0))
            {
                return null;
            }
            // Inverts the numbering used in findGroupNode. For example, handle -3 means the third
            // node in depth-first order, counting from 1.
            int nodeNumber = (0 - rowHandle);
            int[] visited = new int[1];
            visited[0] = 1;
            return this.walkForNode(m_groups, visited, nodeNumber);
        }
        
        private com.elrevia.starteam.gui.model.GroupNode walkForNode(com.elrevia.starteam.gui.model.GroupNode[] nodes, int[] visited, int count)
        {
            if ((nodes == null))
            {
                return null;
            }
            for (int ix = 0; (ix < nodes.Length); ix++)
            {
                // Checked before incrementing, so visited counts the nodes already passed plus
                // one.
                if ((visited[0] == count))
                {
                    return nodes[ix];
                }
                visited[0] = (visited[0] + 1);
                com.elrevia.starteam.gui.model.GroupNode[] children = nodes[ix].getChildren();
                com.elrevia.starteam.gui.model.GroupNode node = this.walkForNode(children, visited, count);
                if ((node != null))
                {
                    return node;
                }
            }
            return null;
        }
        
        /// <summary>
        /// Create some information for the user.
        /// </summary>
        private System.String getGroupNodeText(com.elrevia.starteam.gui.model.GroupNode group)
        {
            System.String itemInfo = "";
            int numLeaves = group.numLeaves();
            // Exactly one leaf uses the singular resource; zero or several use the pluralised
            // format with the count.
            if ((numLeaves == 1))
            {
                itemInfo = Res.getString(com.elrevia.starteam.gui.ResIDs.ITEM_CELL_RENDERER_SINGLE_ITEM);
            }
            else
            {
                System.String nameID = com.elrevia.starteam.gui.ResIDs.ITEM_CELL_RENDERER_MULTIPLE_ITEMS;
                System.Object[] args = new System.Object[1];
                args[0] = new java.lang.Integer(numLeaves);
                itemInfo = Res.formatKey(nameID, args);
            }
            System.String key = com.elrevia.starteam.gui.ResIDs.ITEM_CELL_RENDERER_GROUP_DISPLAY;
            System.Object[] newArgs = new System.Object[2];
            newArgs[0] = group.getText();
            newArgs[1] = itemInfo;
            return Res.formatKey(key, newArgs);
        }
        
        public virtual com.elrevia.starteam.gui.model.GroupNode[] getCurrentGrouping()
        {
            return m_groups;
        }
        private bool m_updating = false;
        private com.elrevia.starteam.gui.model.ItemCollection m_items = new com.elrevia.starteam.gui.model.ItemCollection();
        private com.quavavio.starteam.Filter m_filter = null;
        /// <summary>
        /// We receive the property descriptors from the associated
        /// Filter and Type objects.  These much match the data that
        /// Item.GetValue returns for serving to the grid.
        /// </summary>
        private System.ComponentModel.PropertyDescriptorCollection m_props = null;
        /// <summary>
        /// The grid rejects a null SortCollection, so the field always starts as an empty
        /// collection.
        /// </summary>
        private DevExpress.Data.SortColumnInfoCollection m_sort = new DevExpress.Data.SortColumnInfoCollection(new DevExpress.Data.SortColumnInfo[0]);
        private ItemGrid m_grid = null;
        /// <summary>
        /// Grouping information cached off for
        /// serving to the grid.
        /// </summary>
        private com.elrevia.starteam.gui.model.GroupNode[] m_groups = null;
        public GridItems(ItemGrid g)
        {
            this.m_grid = g;
            // m_props starts empty rather than null, so GetColumns is valid before any filter is
            // set.
            this.m_props = new PropertyDescriptorCollection(new PropertyDescriptor[0]);
        }
    }
}
