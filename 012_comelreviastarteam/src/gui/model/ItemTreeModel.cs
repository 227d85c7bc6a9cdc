using System;
using com.quavavio.starteam;
using Type = com.quavavio.starteam.Type;

namespace com.elrevia.starteam.gui.model
{
public class ItemTreeModel
{
	/// <summary>
	/// Produces a UI tree mirroring the ItemTreeNode hierarchy; the builder decides the node type,
	/// and children are added in their sorted order.
	/// </summary>
	public virtual object buildTree(ItemTreeNode root, TreeBuilder builder)
	{
		object rootNode = builder.createNode(root);
		build(rootNode, root, builder);
		return rootNode;
	}

	private void build(object node, ItemTreeNode item, TreeBuilder builder)
	{
		ItemTreeNode[] children = item.getChildren();
		for(int i=0; i<children.Length; i++)
		{
			object child = builder.createNode(children[i]);
			builder.addChild(node, child);
			build(child, children[i], builder);
		}
	}

	/*
	 * Builds a ItemTreeNode from a collection of Items. The collection must
	 * be at least the GroupSort prop.
	 */
	public virtual ItemTreeNode buildTreeNodes(Items items, GroupSortInfo[] gsinfo)
	{
		// Create a for the nodes. This will include the master item.
		ItemTreeNode root = new ItemTreeNode(null);

		// Nodes are keyed by server, view, type name and tree ID, so items of different servers or
		// views with equal IDs do not collide.
		java.util.HashMap idToNodeMap = new java.util.HashMap();
		int sz = items.size();
	 	for(int i=0; i<sz; i++)
	 	{
	 		Item item = items.getAt(i);
	 		ItemTreeNode node = new ItemTreeNode(item);

	 		NodeID key = createNodeID(item);
	 		idToNodeMap.put(key, node);
	 	}

	 	// Iterate over the list again, this time creating the hierarchial
	 	// relationship.
	 	java.util.Iterator it = idToNodeMap.values().iterator();
	 	while(it.hasNext())
	 	{
	 		object o = it.next();
	 		ItemTreeNode node = (ItemTreeNode)o;

	 		// Items whose parent is not in this collection, or who have no parent property, attach
	 		// to the root.
	 		ItemTreeNode parentNode = findParentNode(
	 			node.getItem(), idToNodeMap);
	 		if(parentNode != null)
	 			parentNode.add(node);
	 		else
	 			root.add(node);
	 	}

	 	// Sort all the children.
	 	it = idToNodeMap.values().iterator();
	 	while(it.hasNext())
	 	{
	 		object o = it.next();
	 		ItemTreeNode node = (ItemTreeNode)o;
	 		// Every node's children and the root are sorted after linking is complete, since
	 		// sorting needs the full child lists.
	 		node.sort(gsinfo);
	 	}
	 	root.sort(gsinfo);

	 	// Done
	 	return root;
	} // buildTreeNodes


	/**
	**/
	private ItemTreeNode findParentNode(Item item, java.util.Map map)
	{
		// Parent lookup uses the child's server, view and type, so a parent is only found among
		// items of the same type.
		NodeID key = new NodeID(item, getItemParentID(item));
		return (ItemTreeNode)map.get(key);
	} //findParentNode


	/**
	**/
	private NodeID createNodeID(Item item)
	{
		return new NodeID(item, getItemTreeID(item));
	} //createNodeID


	/**
	**/
	private int getItemTreeID(Item item)
	{

		// Folders are keyed by item ID and other items by object ID; getItemParentID returns the
		// matching kind of ID for each.
		if(item is Folder)
			return item.getItemID();
		else
			return item.getObjectID();

	} //getItemTreeID


	/**
	**/
	private int getItemParentID(Item item)
	{
		if(item is Folder)
		{
			Folder folder = (Folder)item;
			if(folder == null) return -1;  // local folder == root
            folder = folder.getParentFolder();                          // make node for
            if (folder == null) return -1;                              // top-most folder be a child of root
            return folder.getItemID();
		}
		else
		{
			// Types other than topic, task or requirement have no parent property and always end
			// up at the root.
			string colName = getParentIDProp(item);
			if(colName == null) return -1;
			return item.getInt(colName);
		}

	} //getItemParentID


	/**
	**/
	private string getParentIDProp(Item item)
	{
    	if(item == null)
    		return null;

		Type type = item.getType();
		PropertyNames pn = item.getPropertyNames();

		if(SDKTypeUtils.isTopic(type))
			return pn.TOPIC_PARENT;
		if(SDKTypeUtils.isTask(type))
			return pn.TASK_PARENT_ID;
		if(SDKTypeUtils.isRequirement(type))
			return "ParentRequirementID";

		return null;
	} //getParentIDProp


	/**
	 * The purpose of a NodeID is to make a simple combination of the
	 * crucial IDs for an item, that can be used as a hash key.
	**/
	private class NodeID
	{
		public NodeID(Item item, int id)
		{
			// Cache.
	 		this.server = item.getServer();
	 		this.typeName = item.getType().getName();
	 		this.view = item.getView();
	 		this.id = id;

	 		// Cache the hash code.
	 		cacheHash();

		} //ctor


    	public override int GetHashCode()
    	{
    		return hash;
    	}


    	/**
    	 * Generates a hash value. The combination of server.GetHashCode()*type.getName()
    	 * always results in a unique value for a given type, but this method is used in
    	 * to protect against any possible wraparounds.
    	**/
    	private void cacheHash()
    	{
    		hash = 0;
    		// Standard 31-multiplier combination; overflow simply wraps, and Equals still decides
    		// key identity.
    		hash = 31 * hash + id;
    		hash = 31 * hash + view.GetHashCode();
    		hash = 31 * hash + com.ms.vjsharp.lang.StringImpl.hashCode(typeName);
    		hash = 31 * hash + server.GetHashCode();
    	}

    	/**
    	**/
    	public override bool Equals(object o)
    	{
    		if(o == null)
    			return false;

    		if(o is NodeID)
    		{
    			NodeID nid = (NodeID)o;
    			// View and server are compared by reference, matching their use of the default
    			// object hash.
    			return ( (id == nid.id) && (view == nid.view) &&
    					 (server == nid.server) &&
    					 typeName.Equals(nid.typeName));
    		}

    		return false;
    	}

		// these are nutty language-specific defaults
		private Server	server = null;
		private string	typeName = null;
		private View	view = null;
		private int		id = -1;
		private int		hash = 0;
	}

} // class ItemTreeModel


} // namespace 

/** END OF FILE **/
