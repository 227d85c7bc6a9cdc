/**
 * Wrapper for com.quavavio.starteam.Item[].
 * 
 * @see com.quavavio.starteam.Item
 */
namespace Elrevia.StarTeam {
  using System;
  using System.Collections;
  using com.quavavio.starteam;
  using Elrevia.StarTeam.Util;
  using Elrevia.StarTeam.Util.JSharp;

  /// <summary>
  /// Lazy wrapper over a Java Item array. Unlike IPRangeCollection it does not implement IWrapper,
  /// and ItemListAdapter.Wrapper overrides the read hooks to read from an ItemList.
  /// </summary>
  public class ItemCollection : ArrayAdapter {
    //
    // The impl.
    //
    private com.quavavio.starteam.Item[] m_impl = EMPTY;

    /**
     * Creates an empty ItemCollection
     */
    public ItemCollection() : base() {
    }
    /**
     * Creates an ItemCollection instance from the specified Java impl.
     */
    public ItemCollection(com.quavavio.starteam.Item[] impl) {
      if (impl != null) {
        m_impl = impl;
      }
    }
    /**
     * Creates an ItemCollection instance from the specified ItemCollection object.
     */
    public ItemCollection(ItemCollection collection) : base((IEnumerable)collection) {
    }
    /**
     * Creates an ItemCollection instance from the specified Item[] array.
     */
    public ItemCollection(Item[] array) : base((IEnumerable)array) {
    }
    /**
     * Boxes a Item[] in an ItemCollection instance.
     */
    public static ItemCollection Wrap(com.quavavio.starteam.Item[] impl) {
      return (impl != null) ? new ItemCollection(impl) : null;
    }
    protected override System.Int32 _GetImplElementCount() {
      return m_impl.Length;
    }
    protected override System.Object _GetImplElementAt(System.Int32 i) {
      // The generic Wrapper.Wrap is used rather than Item.Wrap, so each element gets the wrapper
      // chosen for its Java type, then is cast to Item.
      return (Item)Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(m_impl[i]);
    }
    protected override System.Object _GetValidElement(System.Object obj) {
      return (Item)obj;
    }

    /**
     * Implicit conversion operator to convert
     * ItemCollection to the Java impl.
     */
    public static implicit operator com.quavavio.starteam.Item[](ItemCollection arg) {
      if (arg.Modified) {
        // Rebuilt only after an edit. Otherwise the original Java array is returned and shared
        // with the caller.
        arg.m_impl = new com.quavavio.starteam.Item[checked((System.UInt32)arg.Count)];
        for(System.Int32 i = 0; (i < arg.Count); i++) {
          arg.m_impl[i] = (com.quavavio.starteam.Item)arg[i];
        }
        arg.Modified = false;
      }
      return arg.m_impl;
    }
    /**
     * Implicit conversion operator to convert
     * ItemCollection to C# array.
     */
    public static implicit operator Item[](ItemCollection arg) {
      // A new copy each call, with the same overflow check as the Java conversion.
      Item[] a = new Item[checked((System.UInt32)arg.Count)];
      arg.CopyTo(a, 0);
      return a;
    }
    /**
     * Copies the elements of this collection to the destination array.
     */
    public void CopyTo(Item[] array, System.Int32 index) {
      ICollection _this = this;
      _this.CopyTo(array, index);
    }
    public Item this[System.Int32 index] {
      get {
        return (Item)GetAt(index);
      }
      set {
        SetAt(index, value);
      }
    }
    /**
     * Appends a value to the end of the collection.
     * 
     * @param value a Item
     * @return boxed position of the added value
     */
    public System.Int32 Add(Item value) {
      IList _this = this;
      return _this.Add(value);
    }
    /**
     * Appends the specified ItemCollection.
     * 
     * @param collection the ItemCollection to append
     * @return a reference to this collection
     */
    public ItemCollection Append(ItemCollection collection) {
      base.Append(collection);
      return this;
    }
    /**
     * Appends the specified Item[].
     * 
     * @param array the Item[] to append
     * @return a reference to this collection
     */
    public ItemCollection Append(Item[] array) {
      base.Append(array);
      return this;
    }
    /**
     * Determines if a value is in the collection.
     * 
     * @return true if the given item is contained in this collection; false otherwise.
     */
    public System.Boolean Contains(Item value) {
      IList _this = this;
      return _this.Contains(value);
    }
    /**
     * Gets the position of the given element within this collection.
     * 
     * @param value a Item
     * @return the position in this collection containing the value, or -1.
     */
    public System.Int32 IndexOf(Item value) {
      IList _this = this;
      return _this.IndexOf(value);
    }
    /**
     * Inserts the specified value at the specified index, shifting up the
     * elements following the insertion point.
     * 
     * @param index where to insert the specified element
     * @param value a Item
     */
    public void Insert(System.Int32 index, Item value) {
      IList _this = this;
      _this.Insert(index, value);
    }
    /**
     * Removes the specified value from this collection.
     * 
     * @param value a Item
     */
    public void Remove(Item value) {
      IList _this = this;
      _this.Remove(value);
    }
    /**
     * Sorts the objects in the collection using the specified comparer.
     * 
     * @param comparer the comparer to use
     * @return a reference to this collection
     */
    public ItemCollection Sort(IComparer comparer) {
      base.Sort(comparer);
      return this;
    }
    /**
     * Reverses the order of the values in this collection.
     * 
     * @return a reference to this collection
     */
    public ItemCollection Reverse() {
      base.Reverse();
      return this;
    }
    /**
     * Ensures that the required data is available for all objects in this collection.
     * 
     * @param propertyNames The data to ensure is available for all objects
     * in the collection.  If the data is already available, this method will
     * not go to the network
     * 
     * @see Item#populateNow
     * @see Item#PopulateNow(PropertyNames)
     */
    public virtual void PopulateNow(System.String[] propertyNames) {
      // The items are copied into a new Java ItemList so that one populate request covers the
      // whole collection.
      com.quavavio.starteam.ItemList jal = new Elrevia.StarTeam.ItemListAdapter(this);
      jal.populateNow(propertyNames);
    }
    /**
     * Ensures that the required data is available for all objects in this collection.
     * 
     * @param propertyNames The data to ensure is available for all objects in the collection.
     * 
     * @see Item#populateInBackground
     * @see Item#PopulateInBackground(PropertyNames)
     */
    public virtual void PopulateInBackground(System.String[] propertyNames) {
      com.quavavio.starteam.ItemList jal = new Elrevia.StarTeam.ItemListAdapter(this);
      // Starts the background fetch and returns. The -1 is passed on to the Java call as it
      // stands.
      jal.populateInBackground(propertyNames, -1);
    }
    private static com.quavavio.starteam.Item[] EMPTY = new com.quavavio.starteam.Item[0];
  }
}
