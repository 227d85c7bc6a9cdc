/**
 * Wrapper for com.quavavio.starteam.IPRange[].
 * 
 * @see com.quavavio.starteam.IPRange
 */
namespace Elrevia.StarTeam {
  using System;
  using System.Collections;
  using com.quavavio.starteam;
  using Elrevia.StarTeam.Util;
  using Elrevia.StarTeam.Util.JSharp;

  /// <summary>
  /// Holds a Java array until the first edit. Reads wrap elements one by one from m_impl, while
  /// edits go through the base class and set Modified.
  /// </summary>
  public class IPRangeCollection : ArrayAdapter, IWrapper {
    //
    // The impl.
    //
    private com.quavavio.starteam.IPRange[] m_impl = EMPTY;

    /**
     * Creates an empty IPRangeCollection
     */
    public IPRangeCollection() : base() {
    }
    /**
     * Creates an IPRangeCollection instance from the specified Java impl.
     */
    public IPRangeCollection(com.quavavio.starteam.IPRange[] impl) {
      // A null array leaves the collection empty instead of storing null.
      if (impl != null) {
        m_impl = impl;
      }
    }
    /**
     * Creates an IPRangeCollection instance from the specified IPRangeCollection object.
     */
    public IPRangeCollection(IPRangeCollection collection) : base((IEnumerable)collection) {
    }
    /**
     * Creates an IPRangeCollection instance from the specified IPRange[] array.
     */
    public IPRangeCollection(IPRange[] array) : base((IEnumerable)array) {
    }
    /**
     * Boxes a IPRange[] in an IPRangeCollection instance.
     */
    public static IPRangeCollection Wrap(com.quavavio.starteam.IPRange[] impl) {
      return (impl != null) ? new IPRangeCollection(impl) : null;
    }
    protected override System.Int32 _GetImplElementCount() {
      return m_impl.Length;
    }
    protected override System.Object _GetImplElementAt(System.Int32 i) {
      // Wraps each element as it is read, so the same index can give a new wrapper each time.
      return IPRange.Wrap(m_impl[i]);
    }
    protected override System.Object _GetValidElement(System.Object obj) {
      return (IPRange)obj;
    }

    object IWrapper.Unwrap() {
      // Uses the implicit conversion below, so the returned array includes any pending edits.
      return (com.quavavio.starteam.IPRange[])this;
    }
    /**
     * Implicit conversion operator to convert
     * IPRangeCollection to the Java impl.
     */
    public static implicit operator com.quavavio.starteam.IPRange[](IPRangeCollection arg) {
      // Only an edited collection rebuilds the Java array. An unedited one hands back the array it
      // was given, shared with whoever made it.
      if (arg.Modified) {
        // The checked unsigned cast throws OverflowException instead of allocating if Count is
        // ever negative.
        arg.m_impl = new com.quavavio.starteam.IPRange[checked((System.UInt32)arg.Count)];
        for(System.Int32 i = 0; (i < arg.Count); i++) {
          arg.m_impl[i] = (com.quavavio.starteam.IPRange)arg[i];
        }
        // Cleared after the rebuild, so later conversions reuse this array until the next edit.
        arg.Modified = false;
      }
      return arg.m_impl;
    }
    /**
     * Implicit conversion operator to convert
     * IPRangeCollection to C# array.
     */
    public static implicit operator IPRange[](IPRangeCollection arg) {
      // Gives a new array each time, so changes to it do not reach the collection.
      IPRange[] a = new IPRange[checked((System.UInt32)arg.Count)];
      arg.CopyTo(a, 0);
      return a;
    }
    /**
     * Copies the elements of this collection to the destination array.
     */
    public void CopyTo(IPRange[] array, System.Int32 index) {
      ICollection _this = this;
      _this.CopyTo(array, index);
    }
    public IPRange this[System.Int32 index] {
      get {
        return (IPRange)GetAt(index);
      }
      set {
        SetAt(index, value);
      }
    }
    /**
     * Appends a value to the end of the collection.
     * 
     * @param value an IPRange
     * @return boxed position of the added value
     */
    public System.Int32 Add(IPRange value) {
      IList _this = this;
      return _this.Add(value);
    }
    /**
     * Appends the specified IPRangeCollection.
     * 
     * @param collection the IPRangeCollection to append
     * @return a reference to this collection
     */
    public IPRangeCollection Append(IPRangeCollection collection) {
      base.Append(collection);
      return this;
    }
    /**
     * Appends the specified IPRange[].
     * 
     * @param array the IPRange[] to append
     * @return a reference to this collection
     */
    public IPRangeCollection Append(IPRange[] array) {
      base.Append(array);
      return this;
    }
    /**
     * Determines if a value is in the collection.
     * 
     * @return true if the given item is contained in this collection; false otherwise.
     */
    public System.Boolean Contains(IPRange value) {
      IList _this = this;
      return _this.Contains(value);
    }
    /**
     * Gets the position of the given element within this collection.
     * 
     * @param value an IPRange
     * @return the position in this collection containing the value, or -1.
     */
    public System.Int32 IndexOf(IPRange value) {
      IList _this = this;
      return _this.IndexOf(value);
    }
    /**
     * Inserts the specified value at the specified index, shifting up the
     * elements following the insertion point.
     * 
     * @param index where to insert the specified element
     * @param value an IPRange
     */
    public void Insert(System.Int32 index, IPRange value) {
      IList _this = this;
      _this.Insert(index, value);
    }
    /**
     * Removes the specified value from this collection.
     * 
     * @param value an IPRange
     */
    public void Remove(IPRange value) {
      IList _this = this;
      _this.Remove(value);
    }
    /**
     * Sorts the objects in the collection using the specified comparer.
     * 
     * @param comparer the comparer to use
     * @return a reference to this collection
     */
    public IPRangeCollection Sort(IComparer comparer) {
      base.Sort(comparer);
      return this;
    }
    /**
     * Reverses the order of the values in this collection.
     * 
     * @return a reference to this collection
     */
    public IPRangeCollection Reverse() {
      base.Reverse();
      return this;
    }
    private static com.quavavio.starteam.IPRange[] EMPTY = new com.quavavio.starteam.IPRange[0];
  }
}
