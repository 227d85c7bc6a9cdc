namespace Elrevia.StarTeam
{
  using System;
  using System.Collections;
  using Elrevia.StarTeam.Util;
  using Elrevia.StarTeam.Util.JSharp;


  /// <summary/>
  public class HiveInfoCollection : ArrayAdapter, IWrapper
  {
    /// <summary>
    /// The parameterless form leaves the delegate array at the shared empty array, so an empty
    /// collection behaves normally.
    /// </summary>
    public HiveInfoCollection () {
    }
    /// <summary>The internal delegate instance.</summary>
    private com.quavavio.starteam.HiveInfo[] m_impl = EMPTY;
    /// <summary>
    /// Constructs a new HiveInfoCollection wrapping
    /// the supplied delegate instance.
    /// </summary>
    /// <param name="impl">The delegate instance.</param>
    public HiveInfoCollection(com.quavavio.starteam.HiveInfo[] impl) {
      // A null array is ignored, so the wrapper keeps the shared empty array and reports a count
      // of zero.
      if  (impl != null) {
        m_impl = impl;
      }
    }
    /// <summary>
    /// Constructs a new HiveInfoCollection that is a copy
    /// of the supplied HiveInfoCollection.
    /// </summary>
    /// 
    /// <param name="collection">
    /// The HiveInfoCollection to copy into the new HiveInfoCollection.
    /// </param>
    public HiveInfoCollection(HiveInfoCollection collection) : base(collection) {
    }
    /// <summary>
    /// Constructs a new HiveInfoCollection containing the non-null
    /// elements of the supplied HiveInfo array.
    /// </summary>
    /// 
    /// <param name="array">
    /// The HiveInfo array containing the elements to add to the new
    /// HiveInfoCollection.
    /// </param>
    /// 
    /// <returns>
    /// A new HiveInfoCollection containing the non-null elements of
    /// the supplied HiveInfo array.
    /// </returns>
    public HiveInfoCollection(HiveInfo[] array) : base(array) {
    }
    /// <summary>
    /// Constructs a new HiveInfoCollection wrapping
    /// the supplied delegate instance.
    /// </summary>
    /// <param name="impl">The delegate instance.</param>
    /// <returns>
    /// A new HiveInfoCollection wrapping the supplied delegate
    /// instance.
    /// </returns>
    public static HiveInfoCollection Wrap(com.quavavio.starteam.HiveInfo[] impl) {
      // Null in gives null out, which the HiveManager getter passes on to its caller unchanged.
      return (impl == null) ? null : new HiveInfoCollection(impl);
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
      // Each read makes a new wrapper around the same delegate element; Equals compares delegates,
      // so Contains and IndexOf still match.
      return HiveInfo.Wrap(this.m_impl[i]);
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
      // The cast throws InvalidCastException for an element of any other type.
      return (HiveInfo) obj;
    }
    #endregion

    /// <summary>The IWrapper interface implementation.</summary>
    /// <returns>The delegate array.</returns>
    object IWrapper.Unwrap() {
      return (com.quavavio.starteam.HiveInfo[]) this;
    }

    /// <summary>
    /// Casting operator to convert a HiveInfoCollection into its
    /// corresponding <tt>com.quavavio.starteam.HiveInfo</tt>
    /// array.
    /// </summary>
    public static implicit operator com.quavavio.starteam.HiveInfo[] (HiveInfoCollection arg) {
      // The delegate array is rebuilt only after an edit; otherwise the same array is returned,
      // and it is the one the HiveManager setter hands on.
      if  (arg.Modified) {
        // create a new array
        arg.m_impl = new com.quavavio.starteam.HiveInfo[arg.Count];

        // fill in the new array
        for  (int i = 0; i < arg.Count; i++) {
          // Each element goes through the HiveInfo conversion operator, so the new array holds
          // delegate objects.
          arg.m_impl[i] = (com.quavavio.starteam.HiveInfo) arg[i];
        }

        // mark it as unmodified
        arg.Modified = false;
      }
      // A null argument throws NullReferenceException at the Modified check, unlike Wrap.
      return arg.m_impl;
    }
    /// <summary>
    /// Casting operator to convert a HiveInfoCollection into its
    /// corresponding <tt>HiveInfo</tt>
    /// array.
    /// </summary>
    public static implicit operator HiveInfo[] (HiveInfoCollection arg) {
      HiveInfo[] result = new HiveInfo[arg.Count];
      arg.CopyTo(result,0);
      return result;
    }

    /// <summary>
    /// One shared zero-length array serves every empty instance.
    /// </summary>
    static private com.quavavio.starteam.HiveInfo[] EMPTY = new com.quavavio.starteam.HiveInfo[0];

    /// <summary>
    /// Copies the HiveInfoCollection elements to a target array
    /// starting at the specified index.
    /// </summary>
    public void CopyTo(HiveInfo[] array, int index) {
      ((ICollection)this).CopyTo(array,index);
    }

    /// <summary>
    /// Provides an indexer into the HiveInfoCollection elements.
    /// </summary>
    public HiveInfo this[int index] {
      get { return (HiveInfo) GetAt(index); }
      set { SetAt(index, value); }
    }
    /// <summary>
    /// Adds a HiveInfo to the end of the collection.
    /// </summary>
    /// <param name="value">The HiveInfo to add to the collection.</param>
    /// <returns>
    /// The collection index where the HiveInfo was added.
    /// </returns>
    public int Add(HiveInfo value) {
      return ((System.Collections.IList)this).Add(value);
    }
    /// <summary>
    /// Queries the HiveInfoCollection to see if it contains the
    /// specified HiveInfo.
    /// </summary>
    /// <param name="value">The HiveInfo to look for.</param>
    /// <returns>
    /// True if the HiveInfoCollection contains the specified HiveInfo.
    /// </returns>
    public bool Contains(HiveInfo value) {
      return ((System.Collections.IList)this).Contains(value);
    }
    /// <summary>
    /// Returns the index of the specified HiveInfo if the
    /// HiveInfoCollection contains it. Otherwise the returned
    /// value is -1.
    /// </summary>
    /// <param name="value">The HiveInfo to look for.</param>
    /// <returns>
    /// The index of the specified HiveInfo or -1 if the
    /// HiveInfo does not exist in the collection.
    /// </returns>
    public int IndexOf(HiveInfo value) {
      return ((System.Collections.IList)this).IndexOf(value);
    }
    /// <summary>
    /// Inserts a HiveInfo in the collection at the specified index.
    /// </summary>
    /// <param name="index">
    /// The index where the HiveInfo should be inserted.
    /// </param>
    /// <param name="value">The HiveInfo to insert.</param>
    public void Insert(int index, HiveInfo value) {
      ((System.Collections.IList)this).Insert(index,value);
    }
    /// <summary>
    /// Remove the specified HiveInfo from the collection.
    /// </summary>
    /// <param name="value">The HiveInfo to remove.</param>
    public void Remove(HiveInfo value) {
      ((System.Collections.IList)this).Remove(value);
    }


    /// <summary>
    /// Appends the supplied HiveInfoCollection to the end of
    /// this HiveInfoCollection.
    /// </summary>
    /// <param name="collection">
    /// The HiveInfoCollection to append.
    /// </param>
    /// 
    /// <returns>
    /// This HiveInfoCollection.
    /// </returns>
    public new HiveInfoCollection Append(HiveInfoCollection collection) {
      base.Append(collection);
      return this;
    }

    /// <summary>
    /// Appends the supplied HiveInfo array to the end of
    /// this HiveInfoCollection.
    /// </summary>
    /// <param name="array">
    /// The HiveInfo array which will be added to the end
    /// of this HiveInfoCollection.
    /// </param>
    /// 
    /// <returns>
    /// This HiveInfoCollection.
    /// </returns>
    public new HiveInfoCollection Append(HiveInfo[] array) {
      base.Append(array);
      return this;
    }

    /// <summary>
    /// Sorts the HiveInfoCollection by using the supplied
    /// <tt>System.Collections.IComparer</tt> implementation.
    /// </summary>
    /// 
    /// <param name="comparer">
    /// An implementation of <tt>System.Collections.IComparer</tt>
    /// which defines the collation order of the elements in this
    /// HiveInfoCollection.
    /// </param>
    /// 
    /// <returns>This HiveInfoCollection.</returns>
    public new HiveInfoCollection Sort(System.Collections.IComparer comparer) {
      base.Sort(comparer);
      return this;
    }

    /// <summary>
    /// Reverses the order of the elements in this HiveInfoCollection.
    /// </summary>
    /// 
    /// <returns>This HiveInfoCollection.</returns>
    public new HiveInfoCollection Reverse() {
      base.Reverse();
      return this;
    }

    /// <summary>
    /// Searches for a HiveInfo by its .ID, returning it if it
    /// exists or null if it does not.
    /// </summary>
    /// 
    /// <param name="id">
    /// The .ID to look for.
    /// </param>
    /// 
    /// <returns>
    /// The HiveInfo whose .ID matches the specified name,
    /// or null if none of the HiveInfos have that .ID.
    /// </returns>
    public HiveInfo FindByID(int id) {
      // A linear scan that returns the first match, so with duplicate IDs only the earliest one in
      // current order is found.
      foreach(HiveInfo obj in this) {
        if  (obj.ID==id) {
          return obj;
        }
      }
      return null;
    }

    /// <summary>
    /// Sort the items of this collection by their ID
    /// properties.
    /// </summary>
    /// 
    /// <returns>
    /// This HiveInfoCollection.
    /// </returns>
    public HiveInfoCollection SortByID() {
      // Sorts ascending by ID through the base sort.
      Sort(new CompareByID());
      return this;
    }

    /// <summary>
    /// Searches for a HiveInfo by its .Name, returning it if it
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
    /// The HiveInfo whose .Name matches the specified name,
    /// or null if none of the HiveInfos have that .Name.
    /// </returns>
    public HiveInfo FindByName(string name, bool bIgnoreCase) {
      // Returns the first match in current order; a null name matches an element whose Name is
      // null.
      foreach(HiveInfo obj in this) {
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
    /// Returns a HiveInfo instance whose Name matches the
    /// supplied name or null if no matching instances are found.
    /// </remarks>
    public HiveInfo this[string name] {
      // This lookup is always case-sensitive.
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
    /// This HiveInfoCollection.
    /// </returns>
    public HiveInfoCollection SortByName(bool bIgnoreCase) {
      Sort(new CompareByName(bIgnoreCase));
      return this;
    }

    private class CompareByID : IComparer
    {
      public int Compare(object x, object y) {
        int xval = ((HiveInfo) x).ID;
        int yval = ((HiveInfo) y).ID;
        // Subtraction can overflow for IDs of opposite sign far apart, e.g. int.MinValue minus 1
        // wraps to int.MaxValue and reverses the order; this holds only while IDs stay in a range
        // where the difference fits.
        return xval - yval;
      }
    }

    private class CompareByName : IComparer
    {
      public CompareByName(bool bIgnoreCase) {
        m_bIgnoreCase = bIgnoreCase;
      }

      private bool m_bIgnoreCase = false;

      public int Compare(object x, object y) {
        // String.Compare follows the current culture, so the order can differ between machines
        // with different culture settings.
        string xval = ((HiveInfo) x).Name;
        string yval = ((HiveInfo) y).Name;
        return String.Compare(xval,yval,m_bIgnoreCase);
      }
    }
  }
}
