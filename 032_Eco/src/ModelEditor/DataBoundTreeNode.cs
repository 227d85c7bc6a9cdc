/*
 * A tree node that carries the list item it shows and, when it has a child list, the list that
 * fills it on expansion. Until it is expanded it holds a single dummy child so the expand marker
 * appears. The view replaces that dummy on expansion and then subscribes the node's ListChanged
 * handler, which keeps the children aligned with the list by index.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Eco.ModelEditor
{
    public class DataBoundTreeNode : TreeNode
    {
        /// <summary>
        /// Marks a placeholder child that stands for children not yet loaded.
        /// </summary>
        internal bool isDummyNode = false;
        internal IBindingList bindingList = null;
        internal Object value = null;

        public bool IsDummyNode
        {
            get { return isDummyNode; }
        }

        public IBindingList BindingList
        {
            get { return bindingList; }
        }

        public Object Value
        {
            get { return value; }
        }

        internal void AddDummySubNode()
        {
            DataBoundTreeNode newNode = new DataBoundTreeNode();
            newNode.isDummyNode = true;
            Nodes.Add(newNode);
        }

        /// <summary>
        /// Only a lone dummy child is cleared; real children, or a dummy among other children, are
        /// kept.
        /// </summary>
        internal void RemoveDummyNode()
        {
            if(Nodes.Count == 1)
                if (GetMyNodes(0).isDummyNode)
                    Nodes.Clear();
        }

        /// <summary>
        /// Child i mirrors list item i, so each change is applied at e.NewIndex, and the tree's
        /// update block limits redrawing to one pass per change.
        /// </summary>
        internal void ListChanged(object sender, ListChangedEventArgs e)
        {
            // A node dropped from the tree (its list replaced or rebuilt) stops listening.
            if (this.TreeView == null)
            {
                BindingList.ListChanged -= new ListChangedEventHandler(this.ListChanged);
                return;
            }
            this.TreeView.BeginUpdate();
            try
            {
                switch (e.ListChangedType)
                {
                    case ListChangedType.Reset: // After clear or sort
                        // Reset rebuilds every child from the list, because the order or the
                        // content may all have changed.
                        this.Nodes.Clear();
                        TreeView.RenderListNode(this);
                        break;
                    case ListChangedType.ItemAdded:
                        // A list that was shown only by a dummy loses it first, so the new index
                        // lines up with the real children.
                        RemoveDummyNode();
                        DataBoundTreeNode newNode= new DataBoundTreeNode();
                        Nodes.Insert(e.NewIndex,newNode);
                        TreeView.RenderNode(newNode, BindingList[e.NewIndex],BindingList);
                        break;
                    case ListChangedType.ItemDeleted:
                        this.Nodes.RemoveAt(e.NewIndex);
                        break;
                    case ListChangedType.ItemMoved:
                        throw new Exception("ItemMoved not implemented yet");
                    case ListChangedType.ItemChanged:
                        TreeView.RenderNode(GetMyNodes(e.NewIndex), BindingList[e.NewIndex],BindingList);
                        break;
                    case ListChangedType.PropertyDescriptorAdded:
                        break;
                    case ListChangedType.PropertyDescriptorDeleted:
                        break;
                    case ListChangedType.PropertyDescriptorChanged:
                        break;
                }
            }
            finally
            {
                this.TreeView.EndUpdate();
            }
        }

        public new DataBoundTreeView TreeView
        {
            // Null when the node is not in a DataBoundTreeView.
            get { return base.TreeView as DataBoundTreeView; }
        }

        public new DataBoundTreeNode Parent
        {
            get { return base.Parent as DataBoundTreeNode; }
        }

        public DataBoundTreeNode GetMyNodes(int index)
        {
            return Nodes[index] as DataBoundTreeNode;
        }
    }
}
