/*
 * A typed list of column masks that can also be handed to the library as its own mask array. It
 * starts as a view over a library array in m_impl and reads its elements through new adapters,
 * without copying them. The first change moves the elements into ArrayAdapter's ArrayList and sets
 * Modified. The implicit conversion to the library array then rebuilds m_impl from that list only
 * while Modified is set, so repeated conversions with no edits in between reuse the same array.
 * The typed members are thin casts onto ArrayAdapter's IList members.
 */
namespace Elrevia.StarTeam.Diff {
using System;
using System.Collections;
using Elrevia.StarTeam.Util;
using Elrevia.StarTeam.Util.JSharp;

//--------------------------------------------------------------------------------
public class ColumnMaskCollection : ArrayAdapter, IWrapper
{
    //----------------------------------------------------------------------------
    private static com.quavavio.diff.ColumnMask[] EMPTY
        = new com.quavavio.diff.ColumnMask[] {};

    //----------------------------------------------------------------------------
    private com.quavavio.diff.ColumnMask[] m_impl = EMPTY;

    //----------------------------------------------------------------------------
    public ColumnMaskCollection()
    {
    }

    //----------------------------------------------------------------------------
    public ColumnMaskCollection(com.quavavio.diff.ColumnMask[] impl)
    {
        if(impl != null)
        {
            this.m_impl = impl;
        }
    }

    //----------------------------------------------------------------------------
    public ColumnMaskCollection(ColumnMaskCollection collection) : base(collection)
    {
    }

    //----------------------------------------------------------------------------
    public ColumnMaskCollection(ColumnMask[] array) : base(array)
    {
    }

    //----------------------------------------------------------------------------
    public static ColumnMaskCollection Wrap(com.quavavio.diff.ColumnMask[] impl)
    {
        if(impl != null)
        {
            return new ColumnMaskCollection(impl);
        }
        else
        {
            return null;
        }
    }

    //----------------------------------------------------------------------------
    protected override int _GetImplElementCount()
    {
        // com.quavavio.diff.ColumnMask[]
        return m_impl.Length;
    }

    //----------------------------------------------------------------------------
    protected override object _GetImplElementAt(int i)
    {
        // com.quavavio.diff.ColumnMask[]
        return new ColumnMaskAdapter(m_impl[i]);
    }

    //----------------------------------------------------------------------------
    protected override object _GetValidElement(object obj)
    {
        // The cast throws InvalidCastException for anything that is not a ColumnMask, while null
        // passes through and can be stored.
        return (ColumnMask)obj;
    }

    //----------------------------------------------------------------------------
    object Elrevia.StarTeam.Util.JSharp.IWrapper.Unwrap()
    {
        // Goes through the implicit conversion, so unwrapping also brings m_impl up to date with
        // any pending edits.
        return (com.quavavio.diff.ColumnMask[])this;
    }

    //----------------------------------------------------------------------------
    public static implicit operator com.quavavio.diff.ColumnMask[](ColumnMaskCollection arg)
    {
        // Example: after one Add to a collection of two, Modified is true, so a new three-element
        // array is built and the flag is cleared; a second conversion returns that same array. arg
        // must not be null.
        if(arg.Modified)
        {
            arg.m_impl = new com.quavavio.diff.ColumnMask[(uint)arg.Count];
            for(int i = 0; i < arg.Count; i++)
            {
                // Each .NET mask is wrapped so that the library can call skipBy on it.
                arg.m_impl[i] = new ColumnMaskAdapter(arg[i]);
            }
            arg.Modified = false;
        }
        return arg.m_impl;
    }

    //----------------------------------------------------------------------------
    public static implicit operator ColumnMask[](ColumnMaskCollection arg)
    {
        // Always builds a new array, copied through ICollection.CopyTo, so changes to the returned
        // array do not reach the collection.
        ColumnMask[] result = new ColumnMask[(uint)arg.Count];
        arg.CopyTo(result, 0);
        return result;
    }

    //----------------------------------------------------------------------------
    public void CopyTo(ColumnMask[] array, int index)
    {
        ((System.Collections.ICollection)this).CopyTo(array, index);
    }

    //----------------------------------------------------------------------------
    public ColumnMask this[int index]
    {
        get { return (ColumnMask)GetAt(index); }
        set { SetAt(index, value); }
    }

    //----------------------------------------------------------------------------
    public int Add(ColumnMask value)
    {
        return ((IList)this).Add(value);
    }

    //----------------------------------------------------------------------------
    public bool Contains(ColumnMask value)
    {
        return ((IList)this).Contains(value);
    }

    //----------------------------------------------------------------------------
    public int IndexOf(ColumnMask value)
    {
        return ((IList)this).IndexOf(value);
    }

    //----------------------------------------------------------------------------
    public void Insert(int index, ColumnMask value)
    {
        ((IList)this).Insert(index, value);
    }

    //----------------------------------------------------------------------------
    public void Remove(ColumnMask value)
    {
        ((IList)this).Remove(value);
    }

    //------------------------------------------------------------------------
    public ColumnMaskCollection Append(ColumnMaskCollection collection)
    {
        // Null adds nothing, because the base Append skips a null enumerable, and the method
        // returns this so calls can be chained.
        Append((IEnumerable)collection);
        return this;
    }

    //------------------------------------------------------------------------
    public ColumnMaskCollection Append(ColumnMask[] array)
    {
        Append((IEnumerable)array);
        return this;
    }

    //------------------------------------------------------------------------
    public new ColumnMaskCollection Sort(IComparer comparer)
    {
        // new hides the protected base method so it can be public and chainable; the base sorts
        // the list and marks the collection modified.
        base.Sort(comparer);
        return this;
    }

    //------------------------------------------------------------------------
    public new ColumnMaskCollection Reverse()
    {
        base.Reverse();
        return this;
    }
}
}
