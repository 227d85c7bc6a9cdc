/*
 * Presents an array of SDK group accounts as a typed .NET list of GroupAccount wrappers built on
 * ArrayAdapter. The three protected overrides give the base class the array's length, each element
 * wrapped as a GroupAccount, and a cast check for values being stored. Converting back to the SDK
 * array rebuilds it from the current items only when the base reports Modified, then clears that
 * flag. Typed wrappers over IList supply Add, Insert and the rest. Find and sort helpers scan or
 * reorder the wrapped items by ID or by name.
 */
using System;
using System.Collections;

using Elrevia.StarTeam.Util;
using Elrevia.StarTeam.Util.JSharp;

namespace Elrevia.StarTeam
{
	public class GroupAccountCollection: ArrayAdapter, IWrapper
	{
		#region Data Members

		/// <summary>
		/// One shared zero-length array keeps m_impl non-null for every instance that was given no
		/// SDK array.
		/// </summary>
		private static com.quavavio.starteam.GroupAccount[] EMPTY = new com.quavavio.starteam.GroupAccount[0];
		private com.quavavio.starteam.GroupAccount[] m_impl = EMPTY;

		#endregion Data Members

		#region class IWrapper

			public GroupAccountCollection()
			{
			}

			/// <summary>
			/// A null SDK array leaves m_impl as EMPTY, so this constructor yields an empty
			/// collection, whereas Wrap yields null.
			/// </summary>
			public GroupAccountCollection(com.quavavio.starteam.GroupAccount[] impl)
			{
				if (impl != null)
					m_impl = impl;
			}

			public static GroupAccountCollection Wrap(com.quavavio.starteam.GroupAccount[] impl)
			{
				if (impl != null)
					return new GroupAccountCollection(impl);
				else
					return null;
			}

			#region ArrayAdapter

				protected override int _GetImplElementCount()
				{
					return this.m_impl.Length;
				}

				/// <summary>
				/// Each call makes a new GroupAccount wrapper around the SDK element at i.
				/// </summary>
				protected override object _GetImplElementAt(int i)
				{
					return GroupAccount.Wrap(this.m_impl[i]);
				}

				/// <summary>
				/// Values stored through the base are cast to GroupAccount; a wrong type throws
				/// InvalidCastException, and null passes the cast.
				/// </summary>
				protected override object _GetValidElement(object obj)
				{
					return (GroupAccount)obj;
				}

			#endregion ArrayAdapter

			#region IWrapper

				/// <summary>
				/// Goes through the implicit operator so any pending edits are written into the SDK
				/// array first.
				/// </summary>
				object IWrapper.Unwrap()
				{
					return (com.quavavio.starteam.GroupAccount[])this;
				}

			#endregion IWrapper

			#region JSharp Equivalence

				/// <summary>
				/// When Modified is set, the array is rebuilt from the current items, each one
				/// unwrapped by GroupAccount's operator. For example, after Add on a 2-item
				/// collection, a new 3-element array replaces m_impl and Modified is cleared, so
				/// later conversions return that same array until the next edit.
				/// </summary>
				public static implicit operator com.quavavio.starteam.GroupAccount[](GroupAccountCollection arg)
				{
					if (arg.Modified)
					{
						arg.m_impl = new com.quavavio.starteam.GroupAccount[arg.Count];
						
						for (int i = 0; i < arg.Count; i++)
							arg.m_impl[i] = (com.quavavio.starteam.GroupAccount)arg[i];

						arg.Modified = false;
					}

					return arg.m_impl;
				}

				/// <summary>
				/// Builds a new wrapper array through ICollection.CopyTo; changing it does not
				/// change the collection.
				/// </summary>
				public static implicit operator GroupAccount[](GroupAccountCollection arg)
				{
					GroupAccount[] array = new GroupAccount[arg.Count];
					
					((ICollection)arg).CopyTo((System.Array)array, 0);

					return array;
				}

				public void CopyTo(GroupAccount[] array, int index)
				{
					((ICollection)this).CopyTo((System.Array)array, index);
				}

			#endregion JSharp Equivalence

		#endregion class IWrapper

		public GroupAccountCollection(GroupAccountCollection collection) : base(collection)
		{
		}

		public GroupAccountCollection(GroupAccount[] array) : base(array)
		{
		}

		public GroupAccount this[int index]
		{
			get
			{
				return (GroupAccount)GetAt(index);
			}				
			set
			{
				SetAt(index, value);
			}				
		}

		public int Add(GroupAccount value)
		{
			return ((IList)this).Add((object)value);
		}

		public bool Contains(GroupAccount value)
		{
			return ((IList)this).Contains((object)value);
		}

		public int IndexOf(GroupAccount value)
		{
			return ((IList)this).IndexOf((object)value);
		}

		public void Insert(int index, GroupAccount value)
		{
			((IList)this).Insert(index, (object)value);
		}

		public void Remove(GroupAccount value)
		{
			((IList)this).Remove((object)value);
		}

		public GroupAccountCollection Append(GroupAccountCollection collection)
		{
			base.Append(collection);

			return this;
		}

		public GroupAccountCollection Append(GroupAccount[] array)
		{
			base.Append(array);

			return this;
		}

		public GroupAccountCollection Sort(IComparer comparer)
		{
			base.Sort(comparer);

			return this;
		}

		public GroupAccountCollection Reverse()
		{
			base.Reverse();

			return this;
		}

		/// <summary>
		/// Linear scan that returns the first account with a matching ID, or null if none matches.
		/// </summary>
		public GroupAccount FindByID(int id)
		{
			foreach (GroupAccount each in this)
			{
				if (each.ID == id)
					return each;
			}

			return null;
		}

		public GroupAccountCollection SortByID() 
		{ 
			Sort(new CompareByID()); 
			
			return this;
		}

		/// <summary>
		/// Ascending by ID: IDs 5 and 9 give 5 - 9 = -4, so 5 sorts first.
		/// </summary>
		private class CompareByID: IComparer
		{
			public virtual int Compare(object x, object y)
			{
				int xID = ((GroupAccount)x).ID;
				int yID = ((GroupAccount)y).ID;

				return xID - yID;
			}
		}
			
		/// <summary>
		/// Uses string.Compare with the case flag, which compares in the current culture. The first
		/// match wins, and null is returned if no name matches.
		/// </summary>
		public GroupAccount FindByName(string name, bool bIgnoreCase)
		{
			foreach (GroupAccount each in this)
			{
				if (string.Compare(each.Name, name, bIgnoreCase) == 0)
					return each;
			}

			return null;
		}

		/// <summary>
		/// The name indexer is case-sensitive and gives null when no name matches.
		/// </summary>
		public GroupAccount this[string name]
		{
			get 
			{ 
				return FindByName(name, false);
			}
		}

		public GroupAccountCollection SortByName(bool bIgnoreCase) 
		{ 
			Sort(new CompareByName(bIgnoreCase)); 
			
			return this;
		}
		
		private class CompareByName: IComparer
		{
			private bool m_bIgnoreCase = false;

			public CompareByName(bool bIgnoreCase)
			{
				m_bIgnoreCase = bIgnoreCase;
			}

			public virtual int Compare(object x, object y)
			{
				string xName = ((GroupAccount)x).Name;
				string yName = ((GroupAccount)y).Name;

				return string.Compare(xName, yName, m_bIgnoreCase);
			}
		}
	}
}
