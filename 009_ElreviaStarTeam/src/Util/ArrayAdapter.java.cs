/*
 * Base for list types that front an implementation array without copying it. Until the first
 * change, reads go to the subclass through _GetImplElementCount and _GetImplElementAt. The first
 * Add, Insert, Remove, SetAt, RemoveAt, Sort, Reverse or non-empty Clear creates m_delegate, an
 * ArrayList, and all later reads and writes use that instead. Each of these changes also sets
 * Modified, which tells subclasses that their implementation array is stale; subclasses clear the
 * flag after rebuilding it. Every stored value first passes through _GetValidElement, which lets a
 * subclass reject or convert it.
 */
namespace Elrevia.StarTeam.Util {
using System;
using System.Collections;
using Elrevia.StarTeam.Util;

//--------------------------------------------------------------------------------
public abstract class ArrayAdapter : System.Collections.IList
{
    //----------------------------------------------------------------------------
    protected abstract int _GetImplElementCount();
    /// <summary>
    /// i runs from 0 to Count - 1, and this is reached only while m_delegate is null.
    /// </summary>
    protected abstract object _GetImplElementAt(int i);
    /// <summary>
    /// Called before every store; it returns the value to keep or throws to reject it.
    /// </summary>
    protected abstract object _GetValidElement(object obj);

    //----------------------------------------------------------------------------
    // Delegate ArrayList, once it is required
    //----------------------------------------------------------------------------
    private System.Collections.ArrayList m_delegate = null;

    //----------------------------------------------------------------------------
    private bool m_bModified = false;

    //----------------------------------------------------------------------------
    protected ArrayAdapter()
    {
    }

    //----------------------------------------------------------------------------
    protected ArrayAdapter(System.Collections.IEnumerable e)
    {
        // Append adds through IList.Add, so a collection built from an enumerable starts with
        // m_delegate created and Modified set, while null adds nothing.
        Append(e);
    }

    //----------------------------------------------------------------------------
    private System.Collections.ArrayList Writable
    {
        get {
            if(this.m_delegate == null)
            {
                // The ArrayList constructor reads this collection's Count and CopyTo while
                // m_delegate is still null, so it takes a snapshot of the implementation elements,
                // which are never read again afterwards.
                this.m_delegate = new System.Collections.ArrayList(this);
            }
            return this.m_delegate;
        }
    }

    //----------------------------------------------------------------------------
    protected bool Modified
    {
        get { return m_bModified; }
        set { m_bModified = value; }
    }

    //----------------------------------------------------------------------------
    // Enumerator
    //----------------------------------------------------------------------------
    public System.Collections.IEnumerator GetEnumerator()
    {
        if(m_delegate != null)
        {
            // Once m_delegate exists, the ArrayList's own enumerator is returned, and it has its
            // own check against changes made during enumeration.
            return m_delegate.GetEnumerator();
        }
        else
        {
            return new Enumerator(this);
        }
    }

    //----------------------------------------------------------------------------
    // ICollection
    //----------------------------------------------------------------------------
    public int Count
    {
        get {
            if(m_delegate != null)
            {
                return m_delegate.Count;
            }
            else
            {
                return _GetImplElementCount();
            }
        }
    }

    //----------------------------------------------------------------------------
    public bool IsSynchronized
    {
        get { return false; }
    }

    //----------------------------------------------------------------------------
    public object SyncRoot
    {
        get { return this; }
    }

    //----------------------------------------------------------------------------
    void System.Collections.ICollection.CopyTo(System.Array array, int index)
    {
        if(array == null)
        {
            throw new System.ArgumentNullException();
        }

        if(index < 0)
        {
            throw new System.ArgumentOutOfRangeException();
        }

        // Example: a five-slot array with index 3 leaves room for 2, so a Count of 3 fails. An
        // index equal to array.Length passes only when Count is 0.
        if(array.Rank != 1 || index > array.Length || Count > (array.Length - index))
        {
            throw new System.ArgumentException();
        }

        for(int i = 0; i < Count; i++)
        {
            // SetValue throws if the array's element type cannot hold the value, such as a typed
            // array of another class.
            array.SetValue(this.GetAt(i), index+i);
        }
    }

    //----------------------------------------------------------------------------
    // IList
    //----------------------------------------------------------------------------
    public bool IsFixedSize
    {
        get { return false; }
    }

    //----------------------------------------------------------------------------
    public bool IsReadOnly
    {
        get { return false; }
    }

    //----------------------------------------------------------------------------
    object System.Collections.IList.this[int index]
    {
        get { return this.GetAt(index); }
        set { this.SetAt(index, value); }
    }

    //----------------------------------------------------------------------------
    protected object GetAt(int index)
    {
        if(m_delegate != null)
        {
            return m_delegate[index];
        }
        else
        {
            return _GetImplElementAt(index);
        }
    }

    //----------------------------------------------------------------------------
    protected void SetAt(int index, object value)
    {
        // Validation runs before Writable, so a rejected value neither creates m_delegate nor sets
        // Modified.
        value = _GetValidElement(value);
        Writable[index] = value;
        Modified = true;
    }

    //----------------------------------------------------------------------------
    int System.Collections.IList.Add(object value)
    {
        value = _GetValidElement(value);
        int result = Writable.Add(value);
        Modified = true;
        return result;
    }

    //----------------------------------------------------------------------------
    public void Clear()
    {
        // Clearing an empty collection does nothing and leaves Modified as it was.
        if(this.Count != 0)
        {
            if(m_delegate != null)
            {
                m_delegate.Clear();
            }
            else
            {
                // A fresh empty list is made directly, skipping a copy of elements that would be
                // dropped at once.
                m_delegate = new System.Collections.ArrayList();
            }
            Modified = true;
        }
    }

    //----------------------------------------------------------------------------
    bool System.Collections.IList.Contains(object value)
    {
        IList list = (IList)this;
        return list.IndexOf(value) >= 0;
    }

    //----------------------------------------------------------------------------
    int System.Collections.IList.IndexOf(object value)
    {
        for(int i = 0; i < Count; i++)
        {
            // Reads each element through GetAt and uses that element's Equals, so the search works
            // the same before and after m_delegate exists.
            if(GetAt(i).Equals(value))
            {
                return i;
            }
        }
        return -1;
    }

    //----------------------------------------------------------------------------
    void System.Collections.IList.Insert(int index, object value)
    {
        value = _GetValidElement(value);
        Writable.Insert(index, value);
        Modified = true;
    }

    //----------------------------------------------------------------------------
    void System.Collections.IList.Remove(object value)
    {
        // Looking the value up through Writable creates m_delegate even when the value is absent,
        // which still stops any enumerator made earlier. Modified is set only if something was
        // actually removed.
        int i = Writable.IndexOf(value);
        if(i >= 0)
        {
            Writable.RemoveAt(i);
            Modified = true;
        }
    }

    //----------------------------------------------------------------------------
    public void RemoveAt(int index)
    {
        Writable.RemoveAt(index);
        Modified = true;
    }

    //----------------------------------------------------------------------------
    protected void Append(System.Collections.IEnumerable e)
    {
        if(e != null)
        {
            IList list = (IList)this;
            foreach(object obj in e)
            {
                list.Add(obj);
            }
        }
    }

    //----------------------------------------------------------------------------
    protected void Sort(IComparer comparer)
    {
        // With a null comparer, ArrayList.Sort falls back to each element's IComparable
        // implementation.
        Writable.Sort(comparer);
        Modified = true;
    }

    //----------------------------------------------------------------------------
    protected void Reverse()
    {
        IList list = Writable;
        int lhs = 0;
        int rhs = list.Count-1;
        // Example with five items: 0 swaps with 4 and 1 swaps with 3, then both ends reach 2 and
        // stop. An empty or one-item list swaps nothing but is still marked modified.
        while(lhs < rhs)
        {
            object objLHS  = list[lhs];
            list[lhs++]    = list[rhs];
            list[rhs--]    = objLHS;
        }
        Modified = true;
    }

    //----------------------------------------------------------------------------
    private class Enumerator : System.Collections.IEnumerator
    {
        //------------------------------------------------------------------------
        private ArrayAdapter m_collection = null;
        /// <summary>
        /// m_index starts at -1 so that the first MoveNext lands on element 0.
        /// </summary>
        private int          m_index      = -1;
        private object       m_current    = null;

        //------------------------------------------------------------------------
        public Enumerator(ArrayAdapter C)
        {
            m_collection   = C;
        }

        //------------------------------------------------------------------------
        public object Current
        {
            get {
                // m_current also marks whether the enumerator is positioned: it is null before the
                // first MoveNext and after the end, and Current throws in those states.
                if(m_current != null)
                {
                    return m_current;
                }
                throw new System.InvalidOperationException();
            }
        }

        //------------------------------------------------------------------------
        public bool MoveNext()
        {
            // Collection can't be modified
            if(m_collection.m_delegate != null)
            {
                // Any change made after this enumerator was created produces m_delegate, so the
                // next MoveNext throws instead of reading from a list that has moved away from the
                // implementation.
                throw new InvalidOperationException();
            }
            // Count and GetAt are read again on every step rather than being cached when the
            // enumerator is created.
            if(++m_index < m_collection.Count)
            {
                m_current = m_collection.GetAt(m_index);
                return true;
            }
            m_current = null;
            return false;
        }

        //------------------------------------------------------------------------
        public void Reset()
        {
            // Collection can't be modified
            if(m_collection.m_delegate != null)
            {
                // Reset refuses for the same reason as MoveNext once the collection has been
                // changed.
                throw new InvalidOperationException();
            }
            m_index   = -1;
            m_current = null;
        }
    }
}
}
