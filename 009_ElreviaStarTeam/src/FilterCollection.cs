/*
 * Presents an array of library filter objects as a typed, changeable list of Filter wrappers on
 * top of ArrayAdapter. It starts either from a library array, whose elements are wrapped one at a
 * time as the overridden element members read them, or from Filter wrappers and other collections
 * given to the base. The conversion to a library array writes changes back into m_impl only when
 * Modified is set. The typed members narrow the base list's object parameters to Filter, and
 * Append, Sort and Reverse return the same collection so calls can be chained.
 */
using System;
using System.Collections;
using Elrevia.StarTeam.Util;
using Elrevia.StarTeam.Util.JSharp;

namespace Elrevia.StarTeam
{
public class FilterCollection : ArrayAdapter, IWrapper
{
	public FilterCollection()
	{}

	public FilterCollection(global::com.quavavio.starteam.Filter[] impl)
	{
		// A null array is ignored, which keeps the shared empty array in m_impl, so the count is
		// zero rather than a failure on Length.
		if (impl != null)
			m_impl = impl;
	}

	public FilterCollection(FilterCollection collection) : base(collection)
	{}

	public FilterCollection(Filter[] array) : base(array)
	{}


	/// <summary>
	/// Wrap keeps null as null, while the constructor turns it into an empty collection.
	/// </summary>
	public static FilterCollection Wrap(global::com.quavavio.starteam.Filter[] impl)
	{
		if (impl == null)
			return null;
		return new FilterCollection(impl);
	}


	protected override int _GetImplElementCount()
	{
		return m_impl.Length;
	}

	protected override object _GetImplElementAt(int i)
	{
		// Filter.Wrap runs for each element as it is read, and gives null for a null library
		// entry.
		return Filter.Wrap(m_impl[i]);
	}

	protected override object _GetValidElement(object obj)
	{
		return ((Filter)obj);
	}


	object IWrapper.Unwrap()
	{
		// Uses the implicit conversion below, so edits made through the collection are written
		// into m_impl first.
		return (global::com.quavavio.starteam.Filter[])this;
	}

	public static implicit operator global::com.quavavio.starteam.Filter[](FilterCollection arg)
	{
		// Modified decides the work done. When it is set, a new library array is filled from the
		// current elements, each converted back to its library form, and the flag is cleared. When
		// it is clear, the existing m_impl is returned as is.
		if (arg.Modified)
		{
			arg.m_impl = new global::com.quavavio.starteam.Filter[arg.Count];

			for (int i = 0; i < arg.Count; i++)
				arg.m_impl[i] = ((Filter)arg[i]);

			arg.Modified = false;
		}

		return arg.m_impl;
	}

	public static implicit operator Filter[](FilterCollection arg)
	{
		// Always returns a fresh Filter array, so changing it leaves the collection as it was.
		Filter[] result = new Filter[arg.Count];
		arg.CopyTo(result, 0);
		return result;
	}


	public new void CopyTo(Filter[] array, int index)
	{
		((ICollection)this).CopyTo(array, index);
	}


	public new Filter this[int index]
	{
		get
		{
			return ((Filter)base.GetAt(index));
		}

		set
		{
			SetAt(index, value);
		}
	}


	public int Add(Filter value)
	{
		// Goes through the base's IList implementation; only the parameter type is narrowed here.
		return ((IList)this).Add(value);
	}

	public bool Contains(Filter value)
	{
		return ((IList)this).Contains(value);
	}

	public int IndexOf(Filter value)
	{
		return ((IList)this).IndexOf(value);
	}

	public void Insert(int index, Filter value)
	{
		((IList)this).Insert(index, value);
	}

	public void Remove(Filter value)
	{
		((IList)this).Remove(value);
	}


	public new FilterCollection Append(FilterCollection collection)
	{
		// Returns this collection rather than a copy, so calls chain on the same object.
		base.Append(collection);
		return this;
	}

	public new FilterCollection Append(Filter[] array)
	{
		base.Append(array);
		return this;
	}

	public new FilterCollection Sort(IComparer comparer)
	{
		base.Sort(comparer);
		return this;
	}

	public new FilterCollection Reverse()
	{
		base.Reverse();
		return this;
	}


	public Filter FindByID(int id)
	{
		// Scans in the current order; the first match wins when IDs repeat, and null means no
		// match.
		foreach (Filter item in this)
			if (item.ID == id)
				return item;

		return null;
	}


	 private class CompareByID : IComparer
	{
		public int Compare(object x, object y)
		{
			int xValue = ((Filter)x).ID;
			int yValue = ((Filter)y).ID;
			// Sorts in ascending ID order: IDs 2 and 9 give -7, so 2 sorts first.
			return xValue - yValue;
		}
	} // CompareByID

	public FilterCollection SortByID() 
	{
		this.Sort(new CompareByID());
		return this;
	}

	public Filter FindByName(string name, bool bIgnoreCase)
	{
		foreach (Filter item in this)
			if (String.Compare(item.Name, name, bIgnoreCase) == 0)
				return item;

		return null;
	}

	public Filter this[string name]
	{
		get
		{
			// The indexer always compares names case-sensitively; call FindByName to ignore case.
			return FindByName(name, false);
		}
	}


	 private class CompareByName : IComparer
	{
		private bool m_bIgnoreCase = false;
		public CompareByName(bool bIgnoreCase) { m_bIgnoreCase = bIgnoreCase; }

		public int Compare(object x, object y)
		{
			string xValue = ((Filter)x).Name;
			string yValue = ((Filter)y).Name;
			return String.Compare(xValue, yValue, this.m_bIgnoreCase);
		}
	} // CompareByName

	public FilterCollection SortByName(bool bIgnoreCase) 
	{
		this.Sort(new CompareByName(bIgnoreCase));
		return this;
	}


	/// <summary>
	/// Has no elements, so all collections can share it as their starting library array.
	/// </summary>
	static private global::com.quavavio.starteam.Filter[] EMPTY = new global::com.quavavio.starteam.Filter[0];
	private global::com.quavavio.starteam.Filter[] m_impl = EMPTY;
}
}
