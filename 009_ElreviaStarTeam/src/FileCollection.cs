/*
 * Presents an array of library file objects as a typed, changeable list of File wrappers built on
 * ArrayAdapter. A collection starts either from a library array or from File wrappers and other
 * collections handed to the base. When it starts from a library array, the overridden element
 * members read that array and wrap one File at a time. Converting back to a library array rebuilds
 * the cached m_impl only when Modified is set, and Unwrap goes through that same conversion. The
 * typed members narrow the base list's object parameters to File, and Append, Sort and Reverse
 * return this collection so calls can be chained.
 */
using System;
using System.Collections;
using Elrevia.StarTeam.Util;
using Elrevia.StarTeam.Util.JSharp;

namespace Elrevia.StarTeam
{
public class FileCollection : ArrayAdapter, IWrapper
{
	public FileCollection()
	{}

	public FileCollection(global::com.quavavio.starteam.File[] impl)
	{
		// A null library array is ignored, which leaves m_impl at the shared empty array, so the
		// collection reports zero library elements instead of reading Length on null.
		if (impl != null)
			m_impl = impl;
	}

	public FileCollection(FileCollection collection) : base(collection)
	{}

	public FileCollection(File[] array) : base(array)
	{}


	/// <summary>
	/// Unlike the constructor, Wrap keeps null as null, so callers can tell a missing array from an
	/// empty one.
	/// </summary>
	public static FileCollection Wrap(global::com.quavavio.starteam.File[] impl)
	{
		if (impl == null)
			return null;
		return new FileCollection(impl);
	}


	protected override int _GetImplElementCount()
	{
		return m_impl.Length;
	}

	/// <summary>
	/// Each library element is wrapped by File.Wrap at the moment it is read, so nothing is wrapped
	/// ahead of time.
	/// </summary>
	protected override object _GetImplElementAt(int i)
	{
		return File.Wrap(m_impl[i]);
	}

	protected override object _GetValidElement(object obj)
	{
		return ((File)obj);
	}


	object IWrapper.Unwrap()
	{
		// Goes through the implicit conversion below, so pending changes are written into m_impl
		// before it is returned.
		return (global::com.quavavio.starteam.File[])this;
	}

	public static implicit operator global::com.quavavio.starteam.File[](FileCollection arg)
	{
		// Rebuilds the library array only when Modified is set, converting each current element
		// back to its library form, and then clears the flag so later conversions reuse the same
		// array. An unchanged collection hands back the array it was built from, or the shared
		// empty one.
		if (arg.Modified)
		{
			arg.m_impl = new global::com.quavavio.starteam.File[arg.Count];

			for (int i = 0; i < arg.Count; i++)
				arg.m_impl[i] = ((File)arg[i]);

			arg.Modified = false;
		}

		return arg.m_impl;
	}

	public static implicit operator File[](FileCollection arg)
	{
		// Always allocates a new File array, so writes to the result do not reach the collection.
		File[] result = new File[arg.Count];
		arg.CopyTo(result, 0);
		return result;
	}


	public new void CopyTo(File[] array, int index)
	{
		((ICollection)this).CopyTo(array, index);
	}


	public new File this[int index]
	{
		get
		{
			return ((File)base.GetAt(index));
		}

		set
		{
			SetAt(index, value);
		}
	}


	public int Add(File value)
	{
		// Adds through the base IList implementation; this overload only narrows the parameter
		// type to File.
		return ((IList)this).Add(value);
	}

	public bool Contains(File value)
	{
		return ((IList)this).Contains(value);
	}

	public int IndexOf(File value)
	{
		return ((IList)this).IndexOf(value);
	}

	public void Insert(int index, File value)
	{
		((IList)this).Insert(index, value);
	}

	public void Remove(File value)
	{
		((IList)this).Remove(value);
	}


	public new FileCollection Append(FileCollection collection)
	{
		// Hides the base Append only to return this collection; the collection is changed in
		// place, not copied.
		base.Append(collection);
		return this;
	}

	public new FileCollection Append(File[] array)
	{
		base.Append(array);
		return this;
	}

	public new FileCollection Sort(IComparer comparer)
	{
		base.Sort(comparer);
		return this;
	}

	public new FileCollection Reverse()
	{
		base.Reverse();
		return this;
	}


	public File FindByID(int id)
	{
		// Linear scan in the current order: with duplicate IDs the first one wins, and null means
		// no match.
		foreach (File item in this)
			if (item.ID == id)
				return item;

		return null;
	}


	 private class CompareByID : IComparer
	{
		public int Compare(object x, object y)
		{
			int xValue = ((File)x).ID;
			int yValue = ((File)y).ID;
			// Sorts ascending by ID: comparing ID 7 with ID 3 gives 4, so 7 sorts after 3.
			return xValue - yValue;
		}
	} // CompareByID

	public FileCollection SortByID() 
	{
		this.Sort(new CompareByID());
		return this;
	}

	public File FindByName(string name, bool bIgnoreCase)
	{
		foreach (File item in this)
			if (String.Compare(item.Name, name, bIgnoreCase) == 0)
				return item;

		return null;
	}

	public File this[string name]
	{
		get
		{
			// The name indexer is always case-sensitive; use FindByName to ignore case.
			return FindByName(name, false);
		}
	}


	 private class CompareByName : IComparer
	{
		private bool m_bIgnoreCase = false;
		public CompareByName(bool bIgnoreCase) { m_bIgnoreCase = bIgnoreCase; }

		public int Compare(object x, object y)
		{
			string xValue = ((File)x).Name;
			string yValue = ((File)y).Name;
			return String.Compare(xValue, yValue, this.m_bIgnoreCase);
		}
	} // CompareByName

	public FileCollection SortByName(bool bIgnoreCase) 
	{
		this.Sort(new CompareByName(bIgnoreCase));
		return this;
	}


	/// <summary>
	/// Zero-length, so one instance can serve as every collection's default library array.
	/// </summary>
	static private global::com.quavavio.starteam.File[] EMPTY = new global::com.quavavio.starteam.File[0];
	private global::com.quavavio.starteam.File[] m_impl = EMPTY;
}
}
