namespace Elrevia.StarTeam
{
  using System;
  using System.Collections;
  using Elrevia.StarTeam.Util;
  using Elrevia.StarTeam.Util.JSharp;


  /// <summary/>
  public class GroupNodeCollection : ArrayAdapter, IWrapper
  {
    /// <summary>
    /// The parameterless form leaves the delegate array at the shared empty array, so count,
    /// enumeration and conversion work with no elements instead of failing on null.
    /// </summary>
    public GroupNodeCollection () {
    }
    /// <summary>The internal delegate instance.</summary>
    private com.quavavio.starteam.GroupNode[] m_impl = EMPTY;
    /// <summary>
    /// Constructs a new GroupNodeCollection wrapping
    /// the supplied delegate instance.
    /// </summary>
    /// <param name="impl">The delegate instance.</param>
    public GroupNodeCollection(com.quavavio.starteam.GroupNode[] impl) {
      // A null array is ignored here, so the wrapper keeps the shared empty array and reports a
      // count of zero rather than throwing later on Length.
      if  (impl != null) {
        m_impl = impl;
      }
    }
    /// <summary>
    /// Constructs a new GroupNodeCollection that is a copy
    /// of the supplied GroupNodeCollection.
    /// </summary>
    /// 
    /// <param name="collection">
    /// The GroupNodeCollection to copy into the new GroupNodeCollection.
    /// </param>
    public GroupNodeCollection(GroupNodeCollection collection) : base(collection) {
    }
    /// <summary>
    /// Constructs a new GroupNodeCollection containing the non-null
    /// elements of the supplied GroupNode array.
    /// </summary>
    /// 
    /// <param name="array">
    /// The GroupNode array containing the elements to add to the new
    /// GroupNodeCollection.
    /// </param>
    /// 
    /// <returns>
    /// A new GroupNodeCollection containing the non-null elements of
    /// the supplied GroupNode array.
    /// </returns>
    public GroupNodeCollection(GroupNode[] array) : base(array) {
    }
    /// <summary>
    /// Constructs a new GroupNodeCollection wrapping
    /// the supplied delegate instance.
    /// </summary>
    /// <param name="impl">The delegate instance.</param>
    /// <returns>
    /// A new GroupNodeCollection wrapping the supplied delegate
    /// instance.
    /// </returns>
    public static GroupNodeCollection Wrap(com.quavavio.starteam.GroupNode[] impl) {
      // Null in gives null out, so callers can tell a missing server result from an empty one; an
      // empty array still yields an empty collection.
      return (impl == null) ? null : new GroupNodeCollection(impl);
    }

    #region ArrayAdapter abstract method implementations
    /// <summary>Returns the number of underlying elements.</summary>
    /// <returns>The number of underlying elements.</returns>
    protected override int _GetImplElementCount() {
      // This count describes only the delegate array as last wrapped or rebuilt, not edits made
      // through the collection before the next conversion.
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
      // Each read makes a new wrapper around the same delegate element, so two reads of one index
      // are different wrapper objects.
      return GroupNode.Wrap(this.m_impl[i]);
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
      return (GroupNode) obj;
    }
    #endregion

    /// <summary>The IWrapper interface implementation.</summary>
    /// <returns>The delegate array.</returns>
    object IWrapper.Unwrap() {
      // Unwrapping goes through the conversion operator so that any pending edits are written into
      // the delegate array first.
      return (com.quavavio.starteam.GroupNode[]) this;
    }

    /// <summary>
    /// Casting operator to convert a GroupNodeCollection into its
    /// corresponding <tt>com.quavavio.starteam.GroupNode</tt>
    /// array.
    /// </summary>
    public static implicit operator com.quavavio.starteam.GroupNode[] (GroupNodeCollection arg) {
      // The delegate array is rebuilt only after an edit; otherwise the same array is returned
      // each time, so a caller who changes it changes what this collection later hands back.
      if  (arg.Modified) {
        // create a new array
        arg.m_impl = new com.quavavio.starteam.GroupNode[arg.Count];

        // fill in the new array
        for  (int i = 0; i < arg.Count; i++) {
          // Each element goes through the GroupNode conversion operator, so the rebuilt array
          // holds the delegate objects, not the wrappers.
          arg.m_impl[i] = (com.quavavio.starteam.GroupNode) arg[i];
        }

        // mark it as unmodified
        arg.Modified = false;
      }
      // A null argument throws NullReferenceException at the Modified check above, unlike Wrap,
      // which maps null to null.
      return arg.m_impl;
    }
    /// <summary>
    /// Casting operator to convert a GroupNodeCollection into its
    /// corresponding <tt>GroupNode</tt>
    /// array.
    /// </summary>
    public static implicit operator GroupNode[] (GroupNodeCollection arg) {
      // This returns a fresh array each time, so changing it does not change the collection.
      GroupNode[] result = new GroupNode[arg.Count];
      arg.CopyTo(result,0);
      return result;
    }

    /// <summary>
    /// One shared zero-length array serves every empty instance; it cannot be written to, so
    /// sharing it has no side effects.
    /// </summary>
    static private com.quavavio.starteam.GroupNode[] EMPTY = new com.quavavio.starteam.GroupNode[0];

    /// <summary>
    /// Copies the GroupNodeCollection elements to a target array
    /// starting at the specified index.
    /// </summary>
    public void CopyTo(GroupNode[] array, int index) {
      ((ICollection)this).CopyTo(array,index);
    }

    /// <summary>
    /// Provides an indexer into the GroupNodeCollection elements.
    /// </summary>
    public GroupNode this[int index] {
      get { return (GroupNode) GetAt(index); }
      set { SetAt(index, value); }
    }
    /// <summary>
    /// Adds a GroupNode to the end of the collection.
    /// </summary>
    /// <param name="value">The GroupNode to add to the collection.</param>
    /// <returns>
    /// The collection index where the GroupNode was added.
    /// </returns>
    public int Add(GroupNode value) {
      return ((System.Collections.IList)this).Add(value);
    }
    /// <summary>
    /// Queries the GroupNodeCollection to see if it contains the
    /// specified GroupNode.
    /// </summary>
    /// <param name="value">The GroupNode to look for.</param>
    /// <returns>
    /// True if the GroupNodeCollection contains the specified GroupNode.
    /// </returns>
    public bool Contains(GroupNode value) {
      return ((System.Collections.IList)this).Contains(value);
    }
    /// <summary>
    /// Returns the index of the specified GroupNode if the
    /// GroupNodeCollection contains it. Otherwise the returned
    /// value is -1.
    /// </summary>
    /// <param name="value">The GroupNode to look for.</param>
    /// <returns>
    /// The index of the specified GroupNode or -1 if the
    /// GroupNode does not exist in the collection.
    /// </returns>
    public int IndexOf(GroupNode value) {
      return ((System.Collections.IList)this).IndexOf(value);
    }
    /// <summary>
    /// Inserts a GroupNode in the collection at the specified index.
    /// </summary>
    /// <param name="index">
    /// The index where the GroupNode should be inserted.
    /// </param>
    /// <param name="value">The GroupNode to insert.</param>
    public void Insert(int index, GroupNode value) {
      ((System.Collections.IList)this).Insert(index,value);
    }
    /// <summary>
    /// Remove the specified GroupNode from the collection.
    /// </summary>
    /// <param name="value">The GroupNode to remove.</param>
    public void Remove(GroupNode value) {
      ((System.Collections.IList)this).Remove(value);
    }


    /// <summary>
    /// Appends the supplied GroupNodeCollection to the end of
    /// this GroupNodeCollection.
    /// </summary>
    /// <param name="collection">
    /// The GroupNodeCollection to append.
    /// </param>
    /// 
    /// <returns>
    /// This GroupNodeCollection.
    /// </returns>
    public new GroupNodeCollection Append(GroupNodeCollection collection) {
      base.Append(collection);
      return this;
    }

    /// <summary>
    /// Appends the supplied GroupNode array to the end of
    /// this GroupNodeCollection.
    /// </summary>
    /// <param name="array">
    /// The GroupNode array which will be added to the end
    /// of this GroupNodeCollection.
    /// </param>
    /// 
    /// <returns>
    /// This GroupNodeCollection.
    /// </returns>
    public new GroupNodeCollection Append(GroupNode[] array) {
      base.Append(array);
      return this;
    }

    /// <summary>
    /// Sorts the GroupNodeCollection by using the supplied
    /// <tt>System.Collections.IComparer</tt> implementation.
    /// </summary>
    /// 
    /// <param name="comparer">
    /// An implementation of <tt>System.Collections.IComparer</tt>
    /// which defines the collation order of the elements in this
    /// GroupNodeCollection.
    /// </param>
    /// 
    /// <returns>This GroupNodeCollection.</returns>
    public new GroupNodeCollection Sort(System.Collections.IComparer comparer) {
      base.Sort(comparer);
      return this;
    }

    /// <summary>
    /// Reverses the order of the elements in this GroupNodeCollection.
    /// </summary>
    /// 
    /// <returns>This GroupNodeCollection.</returns>
    public new GroupNodeCollection Reverse() {
      base.Reverse();
      return this;
    }

    /// <summary>
    /// Searches for a GroupNode by its .Name, returning it if it
    /// exists or null if it does not.
    /// </summary>
    /// 
    /// <param name="name">
    /// The .Name to look for.
    /// </param>
    /// 
    /// <param name="bIgnoreCase">
    /// If true the .Name comparison will ignore any
    /// capitalization of the names letters.
    /// </param>
    /// 
    /// <returns>
    /// The GroupNode whose .Name matches the specified name,
    /// or null if none of the GroupNodes have that .Name.
    /// </returns>
    public GroupNode FindByName(string name, bool bIgnoreCase) {
      // A linear scan that returns the first match, so with duplicate names only the earliest one
      // in current order is found.
      foreach(GroupNode obj in this) {
        // A null name in either place is handled by String.Compare, with null ordered before every
        // non-null string, so a null argument matches an element whose Name is null.
        if  (string.Compare(obj.Name, name, bIgnoreCase)==0) {
          return obj;
        }
      }
      return null;
    }

    /// <summary>
    /// Indexer which delegates to <tt>FindByName(name, false)</tt>.
    /// </summary>
    /// 
    /// <remarks>
    /// Returns a GroupNode instance whose Name matches the
    /// supplied name or null if no matching instances are found.
    /// </remarks>
    public GroupNode this[string name] {
      // This lookup is always case-sensitive; call FindByName with true for a case-insensitive
      // search.
      get { return this.FindByName(name, false); }
    }

    /// <summary>
    /// Sort the items of this collection by their Name
    /// properties.
    /// </summary>
    /// 
    /// <param name="bIgnoreCase">
    /// If true the sorting will use case insensitive
    /// comparisons.
    /// </param>
    /// 
    /// <returns>
    /// This GroupNodeCollection.
    /// </returns>
    public GroupNodeCollection SortByName(bool bIgnoreCase) {
      // Sorting is done by the base sort; String.Compare follows the current culture, so the order
      // can differ between machines with different culture settings.
      Sort(new CompareByName(bIgnoreCase));
      return this;
    }

    private class CompareByName : IComparer
    {
      public CompareByName(bool bIgnoreCase) {
        m_bIgnoreCase = bIgnoreCase;
      }

      private bool m_bIgnoreCase = false;

      /// <summary>
      /// Both arguments must be GroupNode instances; any other element type makes the cast throw
      /// during the sort.
      /// </summary>
      public int Compare(object x, object y) {
        string xval = ((GroupNode) x).Name;
        string yval = ((GroupNode) y).Name;
        return String.Compare(xval,yval,m_bIgnoreCase);
      }
    }
  }
}
