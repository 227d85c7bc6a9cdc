/*
 * A WinForms tree that shows an IBindingList and, lazily, the lists found in the properties of its
 * items. Setting DataSource builds the top level through Test and subscribes to the list.
 * RenderNode sets each node's text and images from its item's properties and gives child lists a
 * dummy node. OnBeforeExpand swaps that dummy for real nodes through RenderListNode before hooking
 * the node's own change handler. NodeValueExistsInParent lets subclasses stop an item from
 * expanding under an ancestor that shows the same thing.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Eco.ModelEditor
{
    public class DataBoundTreeView : TreeView
    {
        /// <summary>
        /// Image shown for the folder nodes that are created when an item has more than one child
        /// list.
        /// </summary>
        private int emptyImageIndex = 0;

        public int EmptyImageIndex
        {
            get { return emptyImageIndex; }
            set { emptyImageIndex = value; }
        }

        public DataBoundTreeNode GetMyNodes(int index)
        {
            return Nodes[index] as DataBoundTreeNode;
        }

        private IBindingList bindingList = null;

        /// <summary>
        /// A new list is subscribed to and a replaced list is unsubscribed, so only the current
        /// list raises ListChanged into this tree.
        /// </summary>
        [Category("Data")]
        public IBindingList DataSource
        {
            get { return this.bindingList; }
            set
            {
                // Assigning the same list again does nothing, so the list is not subscribed twice.
                if (this.bindingList != value)
                {
                    if (this.bindingList != null)
                        this.bindingList.ListChanged -= new ListChangedEventHandler(this.ListChanged);
                    if (value == null)
                    {
                        this.bindingList = null;
                        this.Nodes.Clear();
                    }
                    else
                    {
                        value.ListChanged += new ListChangedEventHandler(this.ListChanged);
                        this.bindingList = value;
                        Test();
                    }
                }
            }
        }

        /// <summary>
        /// Top-level nodes mirror DataSource by index, so each change is applied at e.NewIndex.
        /// </summary>
        private void ListChanged(object sender, ListChangedEventArgs e)
        {
            this.BeginUpdate();
            try
            {
                switch (e.ListChangedType)
                {
                    case ListChangedType.Reset: // After clear or sort
                        Test();
                        break;
                    case ListChangedType.ItemAdded:
                        DataBoundTreeNode newNode = new DataBoundTreeNode();
                        Nodes.Insert(e.NewIndex, newNode);
                        RenderNode(newNode, bindingList[e.NewIndex], DataSource);
                        break;
                    case ListChangedType.ItemDeleted:
                        this.Nodes.RemoveAt(e.NewIndex);
                        break;
                    case ListChangedType.ItemMoved:
                        throw new Exception("ItemMoved not implemented yet");
                    case ListChangedType.ItemChanged:
                        RenderNode(GetMyNodes(e.NewIndex), this.DataSource[e.NewIndex], DataSource);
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
                this.EndUpdate();
            }
        }

        /// <summary>
        /// Lazy loading: a node whose first child is the dummy gets its real children only now, and
        /// only then starts listening to its list, so lists that were never opened raise no updates
        /// into the tree.
        /// </summary>
        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            base.OnBeforeExpand(e);
            DataBoundTreeNode node = e.Node as DataBoundTreeNode;
            if (!e.Cancel)
                if (node.GetMyNodes(0).IsDummyNode)
                {
                    node.Nodes.Clear();
                    RenderListNode(node);
                    if (node.BindingList != null)
                        node.BindingList.ListChanged += new ListChangedEventHandler(node.ListChanged);
                }
        }

        /// <summary>
        /// The base tree has no cycle check, so every child list is offered for expansion.
        /// </summary>
        protected virtual bool NodeValueExistsInParent(DataBoundTreeNode currentNode, Object value)
        {
            return false;
        }

        public void RenderListNode(DataBoundTreeNode node)
        {
            foreach (Object item in node.BindingList)
            {
                DataBoundTreeNode newNode = new DataBoundTreeNode();
                node.Nodes.Add(newNode);
                RenderNode(newNode, item, node.BindingList);
            }
        }

        /// <summary>
        /// Stores item in node and then scans the item's properties, taken from the list as
        /// ITypedList, twice: first to count the properties that hold an IBindingList, then to
        /// build. The other properties set the node's images and text.
        /// </summary>
        public void RenderNode(DataBoundTreeNode node, Object item, IBindingList bindingList)
        {
            node.value = item;
            int counter = 0;
            // When the item already appears among the ancestors, its children are dropped and its
            // lists get no dummy, so a cyclic model ends here instead of nesting forever.
            bool recursive = !NodeValueExistsInParent(node.Parent,node.Value);
            if(!recursive)
                node.Nodes.Clear();
            node.RemoveDummyNode();
            string text = "";
            int nMemberBindingLists = 0; // Eftersom det inbyggda datatreeview'et inte stöder djup rekursion kombinerat med flera
            PropertyDescriptorCollection properties = (bindingList as ITypedList).GetItemProperties(null);
            foreach (PropertyDescriptor property in properties)
            {
                Object valueFromProperty = property.GetValue(item);
                if (valueFromProperty is IBindingList)
                    nMemberBindingLists++;
            }
            // With two or more lists, each list gets its own folder node under the item; with
            // exactly one, the item node itself expands into that list. Example: an item with list
            // properties A and B gets folders named A and B, while an item with only A expands
            // straight into A's items.
            bool multipleMembers = nMemberBindingLists > 1;
            foreach (PropertyDescriptor property in properties)
            {
                Object valueFromProperty = property.GetValue(item);
                if (valueFromProperty is IBindingList)
                {
                    IBindingList valueAsBindingList = valueFromProperty as IBindingList;
                    if(recursive)
                    {
                        if(multipleMembers)
                        {
                            DataBoundTreeNode newNode;
                            // Folders are matched to child positions by counter, so existing nodes
                            // are reused on re-render and only the missing ones are added.
                            if (counter >= node.Nodes.Count) // fler collections.. reusing i ren variant annars
                            {
                                newNode = new DataBoundTreeNode();
                                node.Nodes.Add(newNode);
                            }
                            else
                            {
                                newNode = node.GetMyNodes(counter);
                            }
                            // Any loaded content is discarded and replaced by a dummy, so the
                            // folder is refilled from the current list the next time it is
                            // expanded.
                            newNode.Nodes.Clear();
                            newNode.AddDummySubNode();
                            newNode.Text = property.Name;
                            newNode.ImageIndex = EmptyImageIndex;
                            newNode.SelectedImageIndex = EmptyImageIndex;
                            newNode.value = valueFromProperty;
                            // Set back to load on expand, the folder stops listening until then.
                            if (newNode.bindingList != null)
                                newNode.bindingList.ListChanged -= new ListChangedEventHandler(newNode.ListChanged);
                            newNode.bindingList = valueAsBindingList;
                        }
                        else
                        {
                            if (counter >= node.Nodes.Count)
                                node.AddDummySubNode();
                            else
                            {
                                // Marking the existing first child as dummy makes OnBeforeExpand
                                // clear and reload all children on the next expansion.
                                DataBoundTreeNode dummyNode = node.GetMyNodes(counter);
                                dummyNode.isDummyNode = true;
                            }
                            // With a single child list the node itself holds the list that fills
                            // it on expand, and stops listening to it until then.
                            if (node.bindingList != null)
                                node.bindingList.ListChanged -= new ListChangedEventHandler(node.ListChanged);
                            node.bindingList = valueAsBindingList;
                        }
                        counter++;
                    }
                }
                else
                {
                    // Item properties named ImageIndex, SelectedImageIndex, ImageKey and
                    // SelectedImageKey set the node's images; when there is no selected
                    // counterpart, the selected image follows the normal one.
                    if (property.Name == "ImageIndex")
                    {
                        node.ImageIndex = Convert.ToInt32(valueFromProperty);
                        if (properties.Find("SelectedImageIndex", true) == null)
                            node.SelectedImageIndex = node.ImageIndex;
                    }
                    else if (property.Name == "SelectedImageIndex")
                    {
                        node.SelectedImageIndex = Convert.ToInt32(valueFromProperty);
                    }
                    else if (property.Name == "ImageKey")
                    {
                        node.ImageKey = Convert.ToString(valueFromProperty);
                        if (properties.Find("SelectedImageKey", true) == null)
                            node.SelectedImageKey = Convert.ToString(valueFromProperty);
                    }
                    else if (property.Name == "SelectedImageKey")
                    {
                        node.SelectedImageKey = Convert.ToString(valueFromProperty);
                    }
                    else if (text == "" || property.Name == "Name")
                    {
                        text = Convert.ToString(valueFromProperty);
                    }
                }
            }
            node.Text = text;
        }

        /// <summary>
        /// Rebuilds all top-level nodes from DataSource; the early return for a null source still
        /// ends the update block through finally.
        /// </summary>
        public void Test()
        {
            this.BeginUpdate();
            try
            {
                this.Nodes.Clear();
                if (DataSource == null)
                    return;
                foreach (Object item in DataSource)
                {
                    DataBoundTreeNode newNode = new DataBoundTreeNode();
                    Nodes.Add(newNode);
                    RenderNode(newNode, item, DataSource);
                }
            }
            finally
            {
                this.EndUpdate();
            }
        }
    }
}
