#nullable disable
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavavio.starteam;
using java.lang;
using java.util;

namespace com.elrevia.starteam.gui.model
{
  public class SDKTreeItemUtils
  {
    private const string REQ_PARENT_OBJECT_ID = "ParentRequirementID";

    /// <summary>
    /// Removes the item together with every item below it in its tree; an item with no children is
    /// removed alone.
    /// </summary>
    public static void deleteTreeItem(Item item)
    {
      Vector vector = new Vector();
      vector.addElement(item);
      Folder parentFolder = item.getParentFolder();
      // Only items of the same type in the same folder are searched, so descendants stored in
      // other folders are neither found nor removed.
      Item[] items = parentFolder.getItems(item.getType().getName());
      SDKTreeItemUtils.getDescendants(item, items, vector);
      // Removal starts with the item itself and then follows depth-first discovery order, so
      // parents go before their children.
      Enumeration enumeration = vector.elements();
      while (enumeration.hasMoreElements())
      {
        Item treeItem = (Item) enumeration.nextElement();
        treeItem.remove();
      }
    }

    /// <summary>
    /// Returns the entire tree that item is a part of.  If item is a parent,
    /// this will return item and all of it's children.  If item is a child,
    /// this will return the parent, all of the parents children, and item.  If
    /// item is not part of a tree, this will return item.
    /// </summary>
    public static Items getWholeTree(Item item)
    {
      Vector vector = new Vector();
      Folder parentFolder = item.getParentFolder();
      Item[] items = parentFolder.getItems(item.getType().getName());
      // Walks up the parent links first, so passing any member of a tree yields the same root and
      // the same collection.
      Item root = SDKTreeItemUtils.getRoot(item, items);
      vector.addElement(root);
      SDKTreeItemUtils.getDescendants(root, items, vector);
      ItemCollection wholeTree = new ItemCollection();
      int count = vector.size();
      for (int index = 0; index < count; ++index)
      {
        Item treeItem = (Item) vector.elementAt(index);
        wholeTree.add(treeItem);
      }
      return (Items) wholeTree;
    }

    /// <summary>
    /// Returns only the items that are necessary to view the given item's
    /// children.  If passed in a parent, this will return the parent and all
    /// as many levels of children as the parent has.  If passed in a child, this
    /// will return the child and as many levels of children as the child has.
    /// </summary>
    public static Items getChildrenOnlyTree(Item item)
    {
      Vector vector = new Vector();
      Folder parentFolder = item.getParentFolder();
      Item[] items = parentFolder.getItems(item.getType().getName());
      // The item itself comes first, so a childless item yields a collection holding only itself.
      vector.addElement(item);
      SDKTreeItemUtils.getDescendants(item, items, vector);
      int count = vector.size();
      ItemCollection childrenOnlyTree = new ItemCollection();
      for (int index = 0; index < count; ++index)
      {
        Item treeItem = (Item) vector.elementAt(index);
        childrenOnlyTree.add(treeItem);
      }
      return (Items) childrenOnlyTree;
    }

    /// <summary>
    /// Returns the first item in all whose object ID equals the child's parent ID, or null when
    /// none matches.
    /// </summary>
    private static Item findParent(Item child, Item[] all)
    {
      for (int index = 0; index < all.Length; ++index)
      {
        if (SDKTreeItemUtils.isParent(all[index], child))
          return all[index];
      }
      return null;
    }

    /// <summary>
    /// Follows parent links until an item has no parent among all; with no parent at all, from
    /// itself is returned.
    /// </summary>
    private static Item getRoot(Item from, Item[] all)
    {
      Item child = from;
      Item parent;
      for (; child != null; child = parent)
      {
        parent = SDKTreeItemUtils.findParent(child, all);
        if (parent == null)
          break;
      }
      return child;
    }

    /// <summary>
    /// Appends depth-first: each child is followed immediately by its own descendants. Every call
    /// scans all, so the cost grows with the number of tree members times the folder size.
    /// </summary>
    private static void getDescendants(Item item, Item[] all, Vector result)
    {
      for (int index = 0; index < all.Length; ++index)
      {
        if (SDKTreeItemUtils.isParent(item, all[index]))
        {
          result.addElement(all[index]);
          SDKTreeItemUtils.getDescendants(all[index], all, result);
        }
      }
    }

    private static bool isParent(Item parent, Item child)
    {
      // For a type with no parent property the parent ID is -1, which matches only an item whose
      // object ID is -1.
      return parent.getObjectID() == SDKTreeItemUtils.getTreeParentID(child);
    }

    /// <summary>
    /// Returns the parent ID held in the type-specific property for tasks, topics and requirements,
    /// or -1 for any other type.
    /// </summary>
    public static int getTreeParentID(Item item)
    {
      string typeName = item.getType().getName();
      TypeNames typeNames = item.getServer().getTypeNames();
      PropertyNames propertyNames = item.getServer().getPropertyNames();
      string parentProperty = null;
      if (StringImpl.equals(typeName, typeNames.TASK))
        parentProperty = propertyNames.TASK_PARENT_ID;
      if (StringImpl.equals(typeName, typeNames.TOPIC))
        parentProperty = propertyNames.TOPIC_PARENT;
      // Requirements are recognised by component GUID rather than type name, and this check wins
      // if it also matches.
      if (SDKTypeUtils.isRequirement(item.getType()))
        parentProperty = "ParentRequirementID";
      if (parentProperty != null)
        return item.getInt(parentProperty);
      return -1;
    }

    public static void setTreeParentID(Item item, int id)
    {
      string typeName = item.getType().getName();
      TypeNames typeNames = item.getServer().getTypeNames();
      PropertyNames propertyNames = item.getServer().getPropertyNames();
      string parentProperty = null;
      if (StringImpl.equals(typeName, typeNames.TASK))
        parentProperty = propertyNames.TASK_PARENT_ID;
      if (StringImpl.equals(typeName, typeNames.TOPIC))
        parentProperty = propertyNames.TOPIC_PARENT;
      if (SDKTypeUtils.isRequirement(item.getType()))
        parentProperty = "ParentRequirementID";
      // Types without a parent property are left unchanged.
      if (parentProperty == null)
        return;
      item.put(parentProperty, new java.lang.Integer(id));
    }
  }
}
