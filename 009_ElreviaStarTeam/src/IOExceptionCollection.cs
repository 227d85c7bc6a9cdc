namespace Elrevia.StarTeam
{
  using System;
  using System.Collections;
  using Elrevia.StarTeam.Util;
  using Elrevia.StarTeam.Util.JSharp;


  /// <summary/>
  public class IOExceptionCollection : ArrayAdapter, IWrapper
  {
    /// <summary>
    /// The parameterless form leaves the delegate array at the shared empty array, so an empty
    /// collection behaves normally.
    /// </summary>
    public IOExceptionCollection () {
    }
    /// <summary>The internal delegate instance.</summary>
    private java.io.IOException[] m_impl = EMPTY;
    /// <summary>
    /// Constructs a new IOExceptionCollection wrapping
    /// the supplied delegate instance.
    /// </summary>
    /// <param name="impl">The delegate instance.</param>
    public IOExceptionCollection(java.io.IOException[] impl) {
      // A null array is ignored, so the wrapper keeps the shared empty array.
      if  (impl != null) {
        m_impl = impl;
      }
    }
    /// <summary>
    /// Constructs a new IOExceptionCollection that is a copy
    /// of the supplied IOExceptionCollection.
    /// </summary>
    /// 
    /// <param name="collection">
    /// The IOExceptionCollection to copy into the new IOExceptionCollection.
    /// </param>
    public IOExceptionCollection(IOExceptionCollection collection) : base(collection) {
    }
    /// <summary>
    /// Constructs a new IOExceptionCollection containing the non-null
    /// elements of the supplied .NET <see cref="System.IO.IOException"/> array.
    /// </summary>
    /// 
    /// <param name="array">
    /// The .NET <see cref="System.IO.IOException"/> array containing the elements to add to
    /// the new IOExceptionCollection.
    /// </param>
    /// 
    /// <returns>
    /// A new IOExceptionCollection containing the non-null elements of
    /// the supplied .NET <see cref="System.IO.IOException"/> array.
    /// </returns>
    public IOExceptionCollection(System.IO.IOException[] array) : base(array) {
    }
    /// <summary>
    /// Constructs a new IOExceptionCollection wrapping
    /// the supplied delegate instance.
    /// </summary>
    /// <param name="impl">The delegate instance.</param>
    /// <returns>
    /// A new IOExceptionCollection wrapping the supplied delegate
    /// instance.
    /// </returns>
    public static IOExceptionCollection Wrap(java.io.IOException[] impl) {
      // Null in gives null out, so a missing result stays distinct from an empty one.
      return (impl == null) ? null : new IOExceptionCollection(impl);
    }

    #region ArrayAdapter abstract method implementations
    /// <summary>Returns the number of underlying elements.</summary>
    /// <returns>The number of underlying elements.</returns>
    protected override int _GetImplElementCount() {
      // This count describes only the delegate array as last wrapped or rebuilt.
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
      // Each read makes a new IOExceptionAdapter, so two reads of one index give different
      // objects, and Contains or IndexOf may not find an element that was read back out.
      return (System.IO.IOException) new IOExceptionAdapter(this.m_impl[i]);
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
      // Elements are kept as .NET IOException; anything else makes the cast throw
      // InvalidCastException.
      return (System.IO.IOException) obj;
    }
    #endregion

    /// <summary>The IWrapper interface implementation.</summary>
    /// <returns>The delegate array.</returns>
    object IWrapper.Unwrap() {
      // Unwrapping goes through the conversion operator so that pending edits reach the delegate
      // array first.
      return (java.io.IOException[]) this;
    }

    /// <summary>
    /// Casting operator to convert a IOExceptionCollection into its
    /// corresponding <tt>java.io.IOException</tt>
    /// array.
    /// </summary>
    public static implicit operator java.io.IOException[] (IOExceptionCollection arg) {
      // The Java array is rebuilt only after an edit; otherwise the same array is returned.
      if  (arg.Modified) {
        // create a new array
        arg.m_impl = new java.io.IOException[arg.Count];

        // fill in the new array
        for  (int i = 0; i < arg.Count; i++) {
          // Each .NET element is turned into a Java IOException through a new IOExceptionAdapter.
          arg.m_impl[i] = (java.io.IOException) new IOExceptionAdapter(arg[i]);
        }

        // mark it as unmodified
        arg.Modified = false;
      }
      // A null argument throws NullReferenceException at the Modified check, unlike Wrap.
      return arg.m_impl;
    }
    /// <summary>
    /// Casting operator to convert a IOExceptionCollection into its
    /// corresponding .NET <see cref="System.IO.IOException"/>
    /// array.
    /// </summary>
    public static implicit operator System.IO.IOException[] (IOExceptionCollection arg) {
      // This returns a fresh array each time, filled with adapters made on read.
      System.IO.IOException[] result = new System.IO.IOException[arg.Count];
      arg.CopyTo(result,0);
      return result;
    }

    /// <summary>
    /// One shared zero-length array serves every empty instance.
    /// </summary>
    static private java.io.IOException[] EMPTY = new java.io.IOException[0];

    /// <summary>
    /// Copies the IOExceptionCollection elements to a target array
    /// starting at the specified index.
    /// </summary>
    public void CopyTo(System.IO.IOException[] array, int index) {
      ((ICollection)this).CopyTo(array,index);
    }

    /// <summary>
    /// Provides an indexer into the IOExceptionCollection elements.
    /// </summary>
    public System.IO.IOException this[int index] {
      get { return (System.IO.IOException) GetAt(index); }
      set { SetAt(index, value); }
    }
    /// <summary>
    /// Adds a .NET <see cref="System.IO.IOException"/> to the end of the collection.
    /// </summary>
    /// <param name="value">The .NET <see cref="System.IO.IOException"/> to add to the collection.</param>
    /// <returns>
    /// The collection index where the .NET <see cref="System.IO.IOException"/> was added.
    /// </returns>
    public int Add(System.IO.IOException value) {
      return ((System.Collections.IList)this).Add(value);
    }
    /// <summary>
    /// Queries the IOExceptionCollection to see if it contains the
    /// specified .NET <see cref="System.IO.IOException"/>.
    /// </summary>
    /// <param name="value">The .NET <see cref="System.IO.IOException"/> to look for.</param>
    /// <returns>
    /// True if the IOExceptionCollection contains the specified .NET <see cref="System.IO.IOException"/>.
    /// </returns>
    public bool Contains(System.IO.IOException value) {
      return ((System.Collections.IList)this).Contains(value);
    }
    /// <summary>
    /// Returns the index of the specified .NET <see cref="System.IO.IOException"/> if the
    /// IOExceptionCollection contains it. Otherwise the returned
    /// value is -1.
    /// </summary>
    /// <param name="value">The .NET <see cref="System.IO.IOException"/> to look for.</param>
    /// <returns>
    /// The index of the specified .NET <see cref="System.IO.IOException"/> or -1 if the
    /// .NET <see cref="System.IO.IOException"/> does not exist in the collection.
    /// </returns>
    public int IndexOf(System.IO.IOException value) {
      return ((System.Collections.IList)this).IndexOf(value);
    }
    /// <summary>
    /// Inserts a .NET <see cref="System.IO.IOException"/> in the collection at the specified index.
    /// </summary>
    /// <param name="index">
    /// The index where the .NET <see cref="System.IO.IOException"/> should be inserted.
    /// </param>
    /// <param name="value">The .NET <see cref="System.IO.IOException"/> to insert.</param>
    public void Insert(int index, System.IO.IOException value) {
      ((System.Collections.IList)this).Insert(index,value);
    }
    /// <summary>
    /// Remove the specified .NET <see cref="System.IO.IOException"/> from the collection.
    /// </summary>
    /// <param name="value">The .NET <see cref="System.IO.IOException"/> to remove.</param>
    public void Remove(System.IO.IOException value) {
      ((System.Collections.IList)this).Remove(value);
    }


    /// <summary>
    /// Appends the supplied IOExceptionCollection to the end of
    /// this IOExceptionCollection.
    /// </summary>
    /// <param name="collection">
    /// The IOExceptionCollection to append.
    /// </param>
    /// 
    /// <returns>
    /// This IOExceptionCollection.
    /// </returns>
    public new IOExceptionCollection Append(IOExceptionCollection collection) {
      base.Append(collection);
      return this;
    }

    /// <summary>
    /// Appends the supplied .NET <see cref="System.IO.IOException"/> array to the end
    /// of this IOExceptionCollection.
    /// </summary>
    /// <param name="array">
    /// The .NET <see cref="System.IO.IOException"/> array which will be added to the end
    /// of this IOExceptionCollection.
    /// </param>
    /// 
    /// <returns>
    /// This IOExceptionCollection.
    /// </returns>
    public new IOExceptionCollection Append(System.IO.IOException[] array) {
      base.Append(array);
      return this;
    }

    /// <summary>
    /// Sorts the IOExceptionCollection by using the supplied
    /// <tt>System.Collections.IComparer</tt> implementation.
    /// </summary>
    /// 
    /// <param name="comparer">
    /// An implementation of <tt>System.Collections.IComparer</tt>
    /// which defines the collation order of the elements in this
    /// IOExceptionCollection.
    /// </param>
    /// 
    /// <returns>This IOExceptionCollection.</returns>
    public new IOExceptionCollection Sort(System.Collections.IComparer comparer) {
      base.Sort(comparer);
      return this;
    }

    /// <summary>
    /// Reverses the order of the elements in this IOExceptionCollection.
    /// </summary>
    /// 
    /// <returns>This IOExceptionCollection.</returns>
    public new IOExceptionCollection Reverse() {
      base.Reverse();
      return this;
    }

  }
}
