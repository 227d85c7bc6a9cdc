using com.quavavio.starteam;

namespace com.elrevia.starteam.gui.model
{
public class ItemTreeNode
{

	/// <summary>
	/// Starts with an empty child array, never null, so getChildren can be iterated directly.
	/// </summary>
	public ItemTreeNode(Item item)
	{
		m_item = item;
		m_children = new ItemTreeNode[0];
	} //ctor


	/**
	**/
	public virtual Item getItem()
	{
		return m_item;
	} //getItem


	/**
	**/
	public virtual ItemTreeNode[] getChildren()
	{
		return m_children;
	} //getChildren


	/**
	**/
	public virtual void setChildren(ItemTreeNode[] children)
	{
		m_children = children;
	} //setChildren


	/**
	 * Inserts a new node into this node.
	**/
	public virtual void add(ItemTreeNode node)
	{
		// Copies into a new array one larger on each add, so building n children costs O(n²)
		// copying.
		int len = m_children.Length;
		ItemTreeNode[] into = new ItemTreeNode[len+1];
		java.lang.System.arraycopy(m_children, 0, into, 0, len);
		into[len] = node;
		m_children = into;
	}


	/**
	**/
	public virtual void sort(com.quavavio.starteam.GroupSortInfo[] gsinfo)
	{
		if(gsinfo == null)
			return;

		int sz = m_children.Length;
		// A single child needs no sort; an empty list passes through the loop harmlessly.
		if(sz == 1)
			return;

		ItemCollection roster = new ItemCollection();
		com.elrevia.starteam.gui.util.EQMap cache =
			new com.elrevia.starteam.gui.util.EQMap();
		for(int i=0; i<sz; i++)
		{
			ItemTreeNode node = m_children[i];
			Item item = node.getItem();
			roster.add(item);
			cache.put(item, node);
		}

		// Now, sort using the standard methodology.
		com.elrevia.starteam.gui.model.sort.ItemListSortCollection col =
			new com.elrevia.starteam.gui.model.sort.ItemListSortCollection(roster);
		// createGrouping reorders roster in place; its group result is ignored and only the new
		// order is used.
		col.createGrouping(gsinfo);

		// Reorder the child nodes based on the sort of their items.
		for(int i=0; i<sz; i++)
		{
			// The sorted items are mapped back to their nodes through the item-to-node map built
			// above.
			Item item = roster.getAt(i);
			object o = cache.get(item);
			if(o != null)
				m_children[i] = (ItemTreeNode)o;
		}
	}

	private Item m_item;
	private ItemTreeNode[] m_children;
}


} // namespace 

/** END OF FILE **/
