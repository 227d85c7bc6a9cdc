/*
 * Keeps an item from being expanded below an ancestor that holds the same model element, which
 * stops endless nesting in cyclic models, and exposes the element or object behind the selected
 * node.
 */
using System;
using Eco.ObjectRepresentation;

namespace Eco.ModelEditor
{
    public class DataBoundEcoTreeView : DataBoundTreeView
    {
        public DataBoundEcoTreeView()
        {
        }

        /// <summary>
        /// Walks from currentNode up through its parents and compares each element-providing node's
        /// element with IsEqual; the root's null parent ends the search with false.
        /// </summary>
        private bool ElementExistsInParent(DataBoundTreeNode currentNode, IElement el)
        {
            if (currentNode == null)
                return false;
            if (currentNode.Value is IElementProvider && el.IsEqual((currentNode.Value as IElementProvider).Element))
                return true;
            return ElementExistsInParent(currentNode.Parent,el);
        }

        protected override bool NodeValueExistsInParent(DataBoundTreeNode currentNode, Object value)
        {
            if (value is IElementProvider && (value as IElementProvider).Element != null)
                return ElementExistsInParent(currentNode,(value as IElementProvider).Element);
            else
                return false;
        }

        public IElement CurrentElement
        {
            get 
            {
                DataBoundTreeNode node = SelectedNode as DataBoundTreeNode;
                if (node != null && node.Value is IElementProvider)
                    return (node.Value as IElementProvider).Element;
                return null;
            }
        }

        public IObject CurrentObject
        {
            get
            {
                // Null when no node is selected or when the selected element is not an IObject.
                return CurrentElement as IObject;
            }
        }

    }
}
