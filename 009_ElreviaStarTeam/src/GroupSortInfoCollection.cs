namespace Elrevia.StarTeam
{
  using System;
  using System.Collections;
  using Elrevia.StarTeam.Util;
  using Elrevia.StarTeam.Util.JSharp;


  /// <summary/>
  public class GroupSortInfoCollection : ArrayAdapter, IWrapper
  {
    /// <summary>
    /// The parameterless form leaves the delegate array at the shared empty array, so count,
    /// enumeration and conversion work with no elements instead of failing on null.
    /// </summary>
    public GroupSortInfoCollection () {
    }
    /// <summary>The internal delegate instance.</summary>
    private com.quavavio.starteam.GroupSortInfo[] m_impl = EMPTY;
    /// <summary>
    /// Constructs a new GroupSortInfoCollection wrapping
    /// the supplied delegate instance.
    /// </summary>
    /// <param name="impl">The delegate instance.</param>
    public GroupSortInfoCollection(com.quavavio.starteam.GroupSortInfo[] impl) {
      // A null array is ignored, so the wrapper keeps the shared empty array and reports a count
      // of zero.
      if  (impl != null) {
        m_impl = impl;
      }
    }
    /// <summary>
    /// Constructs a new GroupSortInfoCollection that is a copy
    /// of the supplied GroupSortInfoCollection.
    /// </summary>
    /// 
    /// <param name="collection">
    /// The GroupSortInfoCollection to copy into the new GroupSortInfoCollection.
    /// </param>
    public GroupSortInfoCollection(GroupSortInfoCollection collection) : base(collection) {
    }
    /// <summary>
    /// Constructs a new GroupSortInfoCollection containing the non-null
    /// elements of the supplied GroupSortInfo array.
    /// </summary>
    /// 
    /// <param name="array">
    /// The GroupSortInfo array containing the elements to add to the new
    /// GroupSortInfoCollection.
    /// </param>
    /// 
    /// <returns>
    /// A new GroupSortInfoCollection containing the non-null elements of
    /// the supplied GroupSortInfo array.
    /// </returns>
    public GroupSortInfoCollection(GroupSortInfo[] array) : base(array) {
    }
    /// <summary>
    /// Constructs a new GroupSortInfoCollection wrapping
    /// the supplied delegate instance.
    /// </summary>
    /// <param name="impl">The delegate instance.</param>
    /// <returns>
    /// A new GroupSortInfoCollection wrapping the supplied delegate
    /// instance.
    /// </returns>
    public static GroupSortInfoCollection Wrap(com.quavavio.starteam.GroupSortInfo[] impl) {
      // Null in gives null out, so a missing result stays distinct from an empty one.
      return (impl == null) ? null : new GroupSortInfoCollection(impl);
    }

    #region ArrayAdapter abstract method implementations
    /// <summary>Returns the number of underlying elements.</summary>
    /// <returns>The number of underlying elements.</returns>
    protected override int _GetImplElementCount() {
      return this.m_impl.Length;
    }
    /// <summary>
    /// Returns the underlying element at the specified index
    /// wrapped in an object.
    /// </summary>
    /// <returns>
    /// An object wrapping the underlying element at the
    /// specified index.
    /// </returns>
    protected override object _GetImplElementAt(int i) {
      // Each read makes a new wrapper around the same delegate element; Equals on GroupSortInfo
      // compares delegates, so Contains and IndexOf still find it.
      return GroupSortInfo.Wrap(this.m_impl[i]);
    }
    /// <summary>
    /// Returns the object contained in the supplied object if it is
    /// contained in a valid ArrayAdapter subclass wrapper object.
    /// Otherwise returns null.
    /// </summary>
    /// <returns>
    /// The unwrapped element contained in the object.
    /// </returns>
    protected override object _GetValidElement(object obj) {
      // The cast throws InvalidCastException for an element of any other type, which keeps foreign
      // objects out of the collection.
      return (GroupSortInfo) obj;
    }
    #endregion

    /// <summary>The IWrapper interface implementation.</summary>
    /// <returns>The delegate array.</returns>
    object IWrapper.Unwrap() {
      // Unwrapping goes through the conversion operator so that pending edits reach the delegate
      // array first.
      return (com.quavavio.starteam.GroupSortInfo[]) this;
    }

    /// <summary>
    /// Casting operator to convert a GroupSortInfoCollection into its
    /// corresponding <tt>com.quavavio.starteam.GroupSortInfo</tt>
    /// array.
    /// </summary>
    public static implicit operator com.quavavio.starteam.GroupSortInfo[] (GroupSortInfoCollection arg) {
      // The delegate array is rebuilt only after an edit; otherwise the same array is returned, so
      // changes made to it by a caller show up in this collection.
      if  (arg.Modified) {
        // create a new array
        arg.m_impl = new com.quavavio.starteam.GroupSortInfo[arg.Count];

        // fill in the new array
        for  (int i = 0; i < arg.Count; i++) {
          // Each element goes through the GroupSortInfo conversion operator, so the new array
          // holds delegate objects.
          arg.m_impl[i] = (com.quavavio.starteam.GroupSortInfo) arg[i];
        }

        // mark it as unmodified
        arg.Modified = false;
      }
      // A null argument throws NullReferenceException at the Modified check, unlike Wrap, which
      // maps null to null.
      return arg.m_impl;
    }
    /// <summary>
    /// Casting operator to convert a GroupSortInfoCollection into its
    /// corresponding <tt>GroupSortInfo</tt>
    /// array.
    /// </summary>
    public static implicit operator GroupSortInfo[] (GroupSortInfoCollection arg) {
      // This returns a fresh array each time, so changing it does not change the collection.
      GroupSortInfo[] result = new GroupSortInfo[arg.Count];
      arg.CopyTo(result,0);
      return result;
    }

    /// <summary>
    /// One shared zero-length array serves every empty instance; it cannot be written to, so
    /// sharing it is harmless.
    /// </summary>
    static private com.quavavio.starteam.GroupSortInfo[] EMPTY = new com.quavavio.starteam.GroupSortInfo[0];

    /// <summary>
    /// Copies the GroupSortInfoCollection elements to a target array
    /// starting at the specified index.
    /// </summary>
    public void CopyTo(GroupSortInfo[] array, int index) {
      ((ICollection)this).CopyTo(array,index);
    }

    /// <summary>
    /// Provides an indexer into the GroupSortInfoCollection elements.
    /// </summary>
    public GroupSortInfo this[int index] {
      get { return (GroupSortInfo) GetAt(index); }
      set { SetAt(index, value); }
    }
    /// <summary>
    /// Adds a GroupSortInfo to the end of the collection.
    /// </summary>
    /// <param name="value">The GroupSortInfo to add to the collection.</param>
    /// <returns>
    /// The collection index where the GroupSortInfo was added.
    /// </returns>
    public int Add(GroupSortInfo value) {
      return ((System.Collections.IList)this).Add(value);
    }
    /// <summary>
    /// Queries the GroupSortInfoCollection to see if it contains the
    /// specified GroupSortInfo.
    /// </summary>
    /// <param name="value">The GroupSortInfo to look for.</param>
    /// <returns>
    /// True if the GroupSortInfoCollection contains the specified GroupSortInfo.
    /// </returns>
    public bool Contains(GroupSortInfo value) {
      return ((System.Collections.IList)this).Contains(value);
    }
    /// <summary>
    /// Returns the index of the specified GroupSortInfo if the
    /// GroupSortInfoCollection contains it. Otherwise the returned
    /// value is -1.
    /// </summary>
    /// <param name="value">The GroupSortInfo to look for.</param>
    /// <returns>
    /// The index of the specified GroupSortInfo or -1 if the
    /// GroupSortInfo does not exist in the collection.
    /// </returns>
    public int IndexOf(GroupSortInfo value) {
      return ((System.Collections.IList)this).IndexOf(value);
    }
    /// <summary>
    /// Inserts a GroupSortInfo in the collection at the specified index.
    /// </summary>
    /// <param name="index">
    /// The index where the GroupSortInfo should be inserted.
    /// </param>
    /// <param name="value">The GroupSortInfo to insert.</param>
    public void Insert(int index, GroupSortInfo value) {
      ((System.Collections.IList)this).Insert(index,value);
    }
    /// <summary>
    /// Remove the specified GroupSortInfo from the collection.
    /// </summary>
    /// <param name="value">The GroupSortInfo to remove.</param>
    public void Remove(GroupSortInfo value) {
      ((System.Collections.IList)this).Remove(value);
    }


    /// <summary>
    /// Appends the supplied GroupSortInfoCollection to the end of
    /// this GroupSortInfoCollection.
    /// </summary>
    /// <param name="collection">
    /// The GroupSortInfoCollection to append.
    /// </param>
    /// 
    /// <returns>
    /// This GroupSortInfoCollection.
    /// </returns>
    public new GroupSortInfoCollection Append(GroupSortInfoCollection collection) {
      base.Append(collection);
      return this;
    }

    /// <summary>
    /// Appends the supplied GroupSortInfo array to the end of
    /// this GroupSortInfoCollection.
    /// </summary>
    /// <param name="array">
    /// The GroupSortInfo array which will be added to the end
    /// of this GroupSortInfoCollection.
    /// </param>
    /// 
    /// <returns>
    /// This GroupSortInfoCollection.
    /// </returns>
    public new GroupSortInfoCollection Append(GroupSortInfo[] array) {
      base.Append(array);
      return this;
    }

    /// <summary>
    /// Sorts the GroupSortInfoCollection by using the supplied
    /// <tt>System.Collections.IComparer</tt> implementation.
    /// </summary>
    /// 
    /// <param name="comparer">
    /// An implementation of <tt>System.Collections.IComparer</tt>
    /// which defines the collation order of the elements in this
    /// GroupSortInfoCollection.
    /// </param>
    /// 
    /// <returns>This GroupSortInfoCollection.</returns>
    public new GroupSortInfoCollection Sort(System.Collections.IComparer comparer) {
      base.Sort(comparer);
      return this;
    }

    /// <summary>
    /// Reverses the order of the elements in this GroupSortInfoCollection.
    /// </summary>
    /// 
    /// <returns>This GroupSortInfoCollection.</returns>
    public new GroupSortInfoCollection Reverse() {
      base.Reverse();
      return this;
    }

  }
}
