/*
 * Models a tree of group rows laid over a flat run of item indexes. Leaf groups cover the range
 * first to first+length; inner groups, made with the two-argument constructor, hold child groups
 * in index order, linked back to them by addChild. The static helpers walk a top-level array,
 * counting each group as one row plus, when expanded, its items or its children's rows, to convert
 * between visible rows and item indexes. The root-to-node name path is the identifier, and
 * cacheObjectIdentifiers must rebuild it once the tree is linked.
 */
using System;
using System.Resources;
using System.Runtime.CompilerServices;

using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui.model {
	public class GroupNode {
		private GroupNode[] m_children = null;
		private GroupNode m_parent = null;
		private bool m_expanded = false;
		private int m_first = 0;
		private int m_length = 0;
		private int m_descendentNodes = 0;
		private System.Object m_sample = null;
		private System.Object m_identifier = null; /* UNIQUE IDENTIFIER FOR STORING AND RECOVERING NESTED STATE */
		private System.String m_name;
		
		public GroupNode(System.String name, int first, int len, System.Object sample) {
			m_name = name;
			m_children = null;
			m_first = first;
			m_length = len;
			m_sample = sample;
			// The node has no parent yet, so the identifier here is only its own name until
			// cacheObjectIdentifiers recomputes it.
			createObjectIdentifier();
		}
		
		public GroupNode(System.String name, System.Object sample) {
			m_name = name;
			m_children = null;
			m_first = 0;
			m_length = 0;
			
			// A non-null array, even an empty one, is what makes this an inner group for isLeaf
			// and lets addChild extend it.
			m_children = new GroupNode[0];
			m_sample = sample;
			createObjectIdentifier();
		}
		
		public virtual System.Object getSampleValue() {
			return m_sample;
		}
		
		public virtual bool isLeaf() {
			return (m_children == null)?true:false;
		}
		
		public virtual System.String getText() {
			return m_name;
		}
		
		public virtual void  inc() {
			m_length++;
		}
		
		public virtual int getLength() {
			return m_length;
		}
		
		public virtual int firstIndex() {
			// An inner group starts where its first child starts, so this descends through first
			// children to a leaf.
			return (isLeaf())?m_first:m_children[0].firstIndex();
		}
		
		public virtual int numLeaves() {
			if (isLeaf())
				return m_length;
			
			int n = 0;
			for (int i = 0; i < m_children.Length; i++)
				n += m_children[i].numLeaves();
			
			return n;
		}
		
		public virtual int depth() {
			return ((m_parent == null)?0:1 + m_parent.depth());
		}
		
		public virtual GroupNode getParent() {
			return m_parent;
		}
		
		private void  setParent(GroupNode p) {
			m_parent = p;
		}
		
		public virtual void  addChild(GroupNode node) {
			// The array grows by one slot per call, copying every child. Only inner groups can
			// take children, because a leaf's array is null.
			int n = m_children.Length;
			GroupNode[] newarray = new GroupNode[n + 1];
			java.lang.System.arraycopy(m_children, 0, newarray, 0, n);
			newarray[n] = node;
			m_children = newarray;
			node.setParent(this);
		}
		
		public virtual bool isExpanded() {
			return m_expanded;
		}
		
		public virtual void  expand(bool value) {
			m_expanded = value;
		}
		
		public virtual GroupNode[] getChildren() {
			return m_children;
		}
		
		/// <summary>
		/// Example: an expanded leaf of 3 items takes 4 rows. An expanded group holding it and one
		/// collapsed sibling takes 1+4+1 = 6.
		/// </summary>
		public virtual int visibleRows() {
			if (isExpanded()) {
				if (isLeaf()) {
					return m_length + 1;
				}
				else {
					int sz = 1;
					for (int i = 0; i < m_children.Length; i++)
						sz += m_children[i].visibleRows();
					
					return sz;
				}
			}
			else // collapsed -- just the node itself
				return 1;
		}
		
		// consider the result to be row-zero of the set.
		public static int  mapRow(GroupNode[] nodeList, int index, GroupNode[] groupOut) {
			// Returns the item index at the visible row, or -1 for a group header, with that group
			// put in groupOut[0]. Past the last row it also returns -1 and leaves groupOut alone.
			// Example: for A (expanded leaf, first 0, length 3) then B (collapsed), row 2 lies
			// inside A's 4 rows and gives 0+2-1 = 1. Row 4 skips A and lands on B's header.
			int rowsLeft = index;
			for (int i = 0; i < nodeList.Length; i++) {
				GroupNode node = nodeList[i];
				int vRows = node.visibleRows();
				if (rowsLeft == 0) {
					groupOut[0] = node;
					return - 1; // the row represents a GROUP node
				}
				else if (rowsLeft - vRows < 0) {
					// inside group node.
					return (node.isLeaf())?(node.m_first + rowsLeft - 1):mapRow(node.getChildren(), rowsLeft - 1, groupOut); // NOTE recursion!  Safe because nodelist is smaller.
				}
				else {
					// skip this node.
					rowsLeft -= vRows;
				}
			}
			return - 1;
		}
		
		// consider the result to be row-zero of the set.
		public static int  rowDepth(GroupNode[] nodeList, int index) {
			if (nodeList == null)
				return 0;
			
			/* DEPTH OF NODE COLLECTION ISN'T THE DEPTH OF WHAT'S IN IT! */
			int rowsLeft = index;
			// Same walk as mapRow, counting levels: 0 for a header in this list, 1 for an item of
			// a leaf here, one more per nested group, and -1 past the end.
			for (int i = 0; i < nodeList.Length; i++) {
				GroupNode node = nodeList[i];
				int vRows = node.visibleRows();
				if (rowsLeft == 0) {
					return 0;
				}
				else if (rowsLeft - vRows < 0) {
					// inside group node.
					return (node.isLeaf())?1:(1 + rowDepth(node.getChildren(), rowsLeft - 1)); // NOTE recursion!  Safe because nodelist is smaller.
				}
				else {
					// skip this node.
					rowsLeft -= vRows;
				}
			}
			return - 1;
		}
		
		public static void  expandGroupNodeForIndex(GroupNode[] nodes, int index) {
			for (int i = 0; i < nodes.Length; i++) {
				int start = nodes[i].firstIndex();
				// lastIndex is exclusive, so this matches exactly the items the group covers. Only
				// the first matching group and its matching descendants expand.
				if (index >= start && index < lastIndex(nodes[i])) {
					nodes[i].expand(true);
					
					if (!nodes[i].isLeaf())
						expandGroupNodeForIndex(nodes[i].getChildren(), index);
					break;
				}
			}
		}
		
		public static int  getRowForIndex(GroupNode[] nodes, int index) // Will return where an item's row would be if it existed.
		{
			// Example with A (expanded, first 0, length 3) and B (expanded, first 3, length 2):
			// for index 4, A adds 1+3 = 4, then B adds 1+(4-3), giving 6.
			int ret = 0;
			int start, len;
			for (int i = 0; i < nodes.Length; i++) {
				start = nodes[i].firstIndex();
				len = nodes[i].getLength();
				if (nodes[i].isExpanded()) {
					if (!nodes[i].isLeaf()) {
						ret++; // for the node
						ret += getRowForIndex(nodes[i].getChildren(), index);
					}
					else {
						// add just plain items...
						if (index >= start && index < start + len) {
							ret++; // for the node
							ret += (index - start); // items
						}
						else {
							ret++; // for the node
							ret += len; // otherwise just take all the items of the node.
						}
					}
				}
				else {
					ret++; // for the node itself
				}
				if (index >= start && index < lastIndex(nodes[i]))
					return ret;
			}
			return ret;
		}
		
		public static int  lastIndex(GroupNode node) {
			// Follows last children down to a leaf whose exclusive end is the group's end. This
			// relies on children being in index order.
			while (! node.isLeaf())
				node = node.getChildren()[node.getChildren().Length - 1];
			
			return node.firstIndex() + node.getLength();
		}
		
		public virtual void  setObjectIdentifier(System.Object obj) {
			m_identifier = obj;
		}
		
		public virtual System.Object getObjectIdentifier() {
			return m_identifier;
		}
		
		private void  createObjectIdentifier() {
			java.util.Vector v = new java.util.Vector();
			v.addElement(getText());
			for (GroupNode node = this; node.getParent() != null; ) {
				node = node.getParent();
				v.insertElementAt(node.getText(), 0);
			}
			System.String[] path;
			int i;
			int size = v.size();
			path = new System.String[size];
			for (i = size - 1; i >= 0; i--)
				path[i] = (System.String) v.elementAt(i);
			setObjectIdentifier(path);
		}
		
		public static void  cacheObjectIdentifiers(GroupNode[] nodes) {
			if (nodes != null) {
				for (int i = 0; i < nodes.Length; i++) {
					nodes[i].createObjectIdentifier();
					cacheObjectIdentifiers(nodes[i].getChildren());
				}
			}
		}
	}
}
