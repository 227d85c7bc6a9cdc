/*
 * A tree node that shows one mapping object and keeps its check box in step with related nodes in
 * a reference tree. Setup picks the text and icon pair by the object's kind and then decides
 * whether the node is locked. Locking saves the current check state, unchecks the node and grays
 * it; restoring puts the saved state back. Tables without a primary key, and columns under a
 * disabled table, stay disabled. Class and property nodes lock when their table, source, column,
 * parent class or referenced class is unchecked, so Refresh must run again after those change.
 */
using System;
using System.Windows.Forms;
using BraraNia.NPersist.Framework.Mapping;
using System.Drawing;


namespace BraraNia.ObjectMapper.EcoGui
{
	public class MapNode : TreeNode
	{
        private IMap mapObject;
        /// <summary>
        /// True while the node is locked; cachedCheckedValue then holds the check state it had
        /// before locking.
        /// </summary>
        private bool hasCachedCheckedValue = false;
        private bool cachedCheckedValue = false;
        /// <summary>
        /// Set for tables with no primary key and for columns under such tables; no shown code
        /// clears it.
        /// </summary>
        private bool isDisabled = false;

        public MapNode(IMap mapObject)
        {
            this.mapObject = mapObject;
            // Nodes start checked, so a node locked during construction saves true.
            this.Checked = true;
            Setup();
        }

        public MapNode(IMap mapObject, TreeView referenceTree)
        {
            this.mapObject = mapObject;
            this.Checked = true;
            Setup(referenceTree);
        }

        /// <summary>
        /// Without a reference tree, class and property nodes are unlocked unconditionally, because
        /// their lock checks only run when a reference tree is given.
        /// </summary>
        public void Refresh()
        {
            Setup();
        }

        public void Refresh(TreeView referenceTree)
        {
            Setup(referenceTree);
        }

        /// <summary>
        /// Locked means a check state is cached, which also holds for every disabled node.
        /// </summary>
        public bool IsLocked()
        {
            return hasCachedCheckedValue;
        }

        public bool IsDisabled()
        {
            return isDisabled;
        }

        public IMap MapObject
        {
            set
            {
                mapObject = value;
            }
            get
            {
                return mapObject;
            }
        }


        private void Setup()
        {
            Setup(null);
        }

        /// <summary>
        /// The type tests are not exclusive, so an object implementing several map interfaces runs
        /// each matching setup in this order. Icons come in pairs: the even index is unselected and
        /// the odd one selected.
        /// </summary>
        private void Setup(TreeView referenceTree)
        {
            this.Text = mapObject.Name;
            if (mapObject is ISourceMap) SetupSource();
            if (mapObject is ITableMap) SetupTable();
            if (mapObject is IColumnMap) SetupColumn();
            if (mapObject is IDomainMap) SetupDomain();
            if (mapObject is IClassMap) SetupClass(referenceTree);
            if (mapObject is IPropertyMap) SetupProperty(referenceTree);
        }

        private void SetupSource()
        {
            this.ImageIndex = 0;
            this.SelectedImageIndex = 1;
        }

        private void SetupTable()
        {
            this.ImageIndex = 2;
            this.SelectedImageIndex = 3;
            
            EnsureTableHasPrimaryKey();
        }

        private void SetupColumn()
        {
            this.ImageIndex = 4;
            this.SelectedImageIndex = 5;
            if (mapObject != null)
            {
                if (mapObject is IColumnMap)
                {
                    IColumnMap columnMap = (IColumnMap)mapObject;
                    if (columnMap.IsPrimaryKey)
                    {
                        this.ImageIndex = 12;
                        this.SelectedImageIndex = 13;
                    }

                    // Array-typed columns stored as DbType.Object start unchecked, e.g.
                    // SpecificDataType byte[] with DbType.Object.
                    if (columnMap.SpecificDataType.EndsWith("[]") && columnMap.DataType == System.Data.DbType.Object)
                    {
                        this.Checked = false;
                    }

                }
            }
            // Parent is null while the constructor runs, so inheriting a disabled or locked state
            // from the table only happens on a later Refresh once the node is in a tree. The
            // parent is cast to MapNode.
            if (this.Parent != null)
            {
                if (((MapNode)this.Parent).IsDisabled())
                {
                    // Caching only on the first disabling keeps the check state the column had
                    // before it was forced off.
                    if (!isDisabled)
                        CacheCheckedValue();
                    isDisabled = true;
                }
                else if (((MapNode)this.Parent).IsLocked())
                {
                    CacheCheckedValue();
                }
            }
        }

        private void SetupDomain()
        {
            this.ImageIndex = 6;
            this.SelectedImageIndex = 7;
        }

        private void SetupClass(TreeView referenceTree)
        {
            this.ImageIndex = 8;
            this.SelectedImageIndex = 9;
            // The table's node and its parent, the source node, are looked up in the reference
            // tree; either one being unchecked locks the class.
            if (referenceTree != null)
            {
                ITableMap tableMap = ((IClassMap)mapObject).GetTableMap();
                MapNode tableNode = TreeServices.GetNodeForMapObject(referenceTree,tableMap);
                if (tableNode != null)
                {
                    if (!tableNode.Checked)
                    {
                        this.CacheCheckedValue();
                        return;
                    }
                    else if (!tableNode.Parent.Checked)
                    {
                        this.CacheCheckedValue();
                        return;
                    }
                }
            }
            // Reached when nothing locks the class, including when no reference tree is given, so
            // a previously locked class is unlocked.
            this.RestoreCachedCheckValue();
        }

        private void SetupProperty(TreeView referenceTree)
        {
            this.ImageIndex = 10;
            this.SelectedImageIndex = 11;
            if (mapObject != null)
            {
                if (mapObject is IPropertyMap)
                {
                    if (((IPropertyMap)mapObject).IsIdentity)
                    {
                        this.ImageIndex = 14;
                        this.SelectedImageIndex = 15;
                    }
                }
            }
            // All lock checks need a reference tree; without one the property is simply unlocked
            // at the end.
            if (referenceTree != null)
            {
                if (this.Parent != null)
                {
                    if (!this.Parent.Checked)
                    {
                        this.CacheCheckedValue();
                        return;
                    }
                    else if (((MapNode)this.Parent).IsLocked())
                    {
                        this.CacheCheckedValue();
                        return;
                    }
                }
                IPropertyMap propertyMap = (IPropertyMap)mapObject;
                // A reference property locks unless its target class has a checked node in this
                // node's own tree; a missing target class map also locks it. The check is skipped
                // while the node has no TreeView yet.
                if (propertyMap.ReferenceType != NPersist.Framework.ReferenceTypeEnum.None)
                {
                    IClassMap destinationClassMap = propertyMap.GetReferencedClassMap();
                    if (destinationClassMap != null)
                    {
                        if (TreeView != null)
                        {
                            MapNode destinationTreeNode = TreeServices.GetNodeForMapObject(TreeView, destinationClassMap);
                            if (destinationTreeNode != null)
                            {
                                if (!destinationTreeNode.Checked)
                                {
                                    this.CacheCheckedValue();
                                    return;
                                }
                            }
                            else
                            {
                                this.CacheCheckedValue();
                                return;
                            }
                        }
                    }
                    else
                    {
                        this.CacheCheckedValue();
                        return;
                    }
                }
                // The column, id column, additional columns and additional id columns are tried in
                // that order, stopping at the first that locks the node.
                IColumnMap columnMap = propertyMap.GetColumnMap();
                if (SetupPropertyByColumn(referenceTree, columnMap)) return;
                columnMap = propertyMap.GetIdColumnMap();
                if (SetupPropertyByColumn(referenceTree, columnMap)) return;
                foreach (IColumnMap colMap in propertyMap.GetAdditionalColumnMaps())
                {
                    if (SetupPropertyByColumn(referenceTree, colMap)) return;
                }
                foreach (IColumnMap colMap in propertyMap.GetAdditionalIdColumnMaps())
                {
                    if (SetupPropertyByColumn(referenceTree, colMap)) return;
                }
            }
            this.RestoreCachedCheckValue();
        }

        /// <summary>
        /// Returns true after locking when the column's node, its parent or its grandparent in the
        /// reference tree is unchecked. A column with no node returns false. A found node is
        /// expected to sit two levels below a root.
        /// </summary>
        private bool SetupPropertyByColumn(TreeView referenceTree, IColumnMap columnMap)
        {
            MapNode tableNode = TreeServices.GetNodeForMapObject(referenceTree, columnMap);
            if (tableNode != null)
            {
                if (!tableNode.Checked)
                {
                    this.CacheCheckedValue();
                    return true;
                }
                else if (!tableNode.Parent.Checked)
                {
                    this.CacheCheckedValue();
                    return true;
                }
                else if (!tableNode.Parent.Parent.Checked)
                {
                    this.CacheCheckedValue();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only acts when a value is cached: it clears the lock, restores the check state and
        /// resets the color to black.
        /// </summary>
        public void RestoreCachedCheckValue()
        {
            if (hasCachedCheckedValue)
            {
                hasCachedCheckedValue = false;
                Checked = cachedCheckedValue;
                this.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Only the first call saves the state. A checked node locked twice saves true and becomes
        /// unchecked, then restores to true rather than to the forced false. The gray color is set
        /// on every call.
        /// </summary>
        public void CacheCheckedValue()
        {
            if (!hasCachedCheckedValue)
            {
                this.cachedCheckedValue = this.Checked;
                if (cachedCheckedValue) this.Checked = false;
                hasCachedCheckedValue = true;
            }
            this.ForeColor = Color.Gray;
        }

        /// <summary>
        /// A table with zero primary key columns is locked and disabled; its columns then take the
        /// disabled state from it on a refresh.
        /// </summary>
        private void EnsureTableHasPrimaryKey()
        {
            ITableMap tableMap = (ITableMap)mapObject;
            if (tableMap.GetPrimaryKeyColumnMaps().Count < 1)
            {
                if (!isDisabled)
                    CacheCheckedValue();
                isDisabled = true;
            }
        }
    }
}
