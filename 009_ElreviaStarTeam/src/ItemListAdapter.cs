/**
 * Adapter for ItemCollection and Java Collection of Items
 */
namespace Elrevia.StarTeam {
  using System;
  using com.quavavio.starteam;

  /**
   * Adapter class for ItemCollection and ItemList.
   * 
   * @see com.quavavio.starteam.ItemList
   * @see Elrevia.StarTeam.ItemCollection
   */
  public class ItemListAdapter {
    /// <summary>
    /// Holds both sides. One is the object given, and the other is a view or copy made from it.
    /// </summary>
    private com.quavavio.starteam.ItemList m_in = null;
    private ItemCollection m_out = null;
    /**
     * Constructs and ItemListAdapter from ItemList
     */
    public ItemListAdapter(com.quavavio.starteam.ItemList impl) {
      if ((Object)impl == null) {
        // A null Java list is replaced by an empty one, so neither side is ever null.
        impl = new com.quavavio.starteam.ItemList();
      }
      m_in = impl;
      // This is a live view: reads go to the Java list on each access.
      m_out = new Wrapper(impl);
    }
    /**
     * Constructs and ItemListAdapter from ItemCollection
     */
    public ItemListAdapter(ItemCollection impl) {
      if (impl == null) {
        impl = new ItemCollection();
      }
      m_out = impl;
      // This is a copy made now. Later changes to the collection do not reach the Java list.
      m_in = new Unwrapper(impl);
    }
    //
    // User conversion utilities.
    //
    /**
     * Implicit conversion operator to convert wrapped ItemList to ItemCollection.
     */
    public static implicit operator ItemCollection(ItemListAdapter arg) {
      // A null adapter gives an empty collection, not null.
      return (arg != null) ? arg.m_out : new ItemCollection();
    }
    /**
     * Implicit conversion operator to convert wrapped ItemCollection to ItemList.
     */
    public static implicit operator com.quavavio.starteam.ItemList(ItemListAdapter arg) {
      return (arg != null) ? arg.m_in : new com.quavavio.starteam.ItemList();
    }
    /**
     * Used to wrap com.quavavio.starteam.ItemList.
     */
    private class Wrapper : ItemCollection {
      private com.quavavio.starteam.ItemList m_impl = null;
      public Wrapper(com.quavavio.starteam.ItemList impl) {
        m_impl = impl;
      }
      protected override Int32 _GetImplElementCount() {
        return m_impl.size();
      }
      protected override Object _GetImplElementAt(Int32 i) {
        // Each read wraps the element the Java list returns at that index.
        return Elrevia.StarTeam.Item.Wrap(m_impl.getAt(i));
      }
    }

    /**
     * Used to wrap ItemCollection.
     */
    private class Unwrapper : com.quavavio.starteam.ItemList {
      /// <summary>
      /// Copies each item in the order the collection returns it, by way of the implicit Item
      /// conversion.
      /// </summary>
      public Unwrapper(ItemCollection impl) {
        foreach(Item item in impl) {
          this.addItem((com.quavavio.starteam.Item)item);
        }
      }
    }
  }
}
