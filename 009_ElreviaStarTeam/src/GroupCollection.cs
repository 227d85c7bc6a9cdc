/*
 * Adapts an SDK Group array into a typed .NET list of Group wrappers on top of ArrayAdapter. The
 * base class reads the array through the three protected overrides: the count, each element
 * wrapped by Group.Wrap, and a cast of incoming values to Group. The implicit conversion back to
 * the SDK array is lazy: it rebuilds m_impl from the list only after the base marks it Modified.
 * Lookup and sort helpers work over the wrapped items.
 */
using System;
using System.Collections;

using Elrevia.StarTeam.Util;
using Elrevia.StarTeam.Util.JSharp;

namespace Elrevia.StarTeam
{
	public class GroupCollection: ArrayAdapter, IWrapper
	{
		#region Data Members

		/// <summary>
		/// A shared empty array so m_impl is never null, even for the parameterless constructor.
		/// </summary>
		private static com.quavavio.starteam.Group[] EMPTY = new com.quavavio.starteam.Group[0];
		private com.quavavio.starteam.Group[] m_impl = EMPTY;

		#endregion Data Members

		#region class IWrapper

			public GroupCollection()
			{
			}

			/// <summary>
			/// Ignores a null array and keeps EMPTY; Wrap is the variant that returns null for null
			/// input.
			/// </summary>
			public GroupCollection(com.quavavio.starteam.Group[] impl)
			{
				if (impl != null)
					m_impl = impl;
			}

			public static GroupCollection Wrap(com.quavavio.starteam.Group[] impl)
			{
				if (impl != null)
					return new GroupCollection(impl);
				else
					return null;
			}

			#region ArrayAdapter

				protected override int _GetImplElementCount()
				{
					return this.m_impl.Length;
				}

				/// <summary>
				/// Wraps on each access, so two reads of the same index give different wrapper
				/// objects that are equal through Group.Equals.
				/// </summary>
				protected override object _GetImplElementAt(int i)
				{
					return Group.Wrap(this.m_impl[i]);
				}

				/// <summary>
				/// Only Group values, or null, pass this cast; any other type throws
				/// InvalidCastException.
				/// </summary>
				protected override object _GetValidElement(object obj)
				{
					return (Group)obj;
				}

			#endregion ArrayAdapter

			#region IWrapper

				/// <summary>
				/// Unwrapping goes through the implicit operator, so pending edits are written back
				/// first.
				/// </summary>
				object IWrapper.Unwrap()
				{
					return (com.quavavio.starteam.Group[])this;
				}

			#endregion IWrapper

			#region JSharp Equivalence

				/// <summary>
				/// A rebuild happens only while Modified is true: each current Group is unwrapped
				/// into a new array of Count elements, then the flag is cleared. An unmodified
				/// collection returns the array it was built from.
				/// </summary>
				public static implicit operator com.quavavio.starteam.Group[](GroupCollection arg)
				{
					if (arg.Modified)
					{
						arg.m_impl = new com.quavavio.starteam.Group[arg.Count];
						
						for (int i = 0; i < arg.Count; i++)
							arg.m_impl[i] = (com.quavavio.starteam.Group)arg[i];

						arg.Modified = false;
					}

					return arg.m_impl;
				}

				/// <summary>
				/// Returns a new Group[] copied through ICollection.CopyTo, separate from the
				/// collection.
				/// </summary>
				public static implicit operator Group[](GroupCollection arg)
				{
					Group[] array = new Group[arg.Count];
					
					((ICollection)arg).CopyTo((System.Array)array, 0);

					return array;
				}

				public void CopyTo(Group[] array, int index)
				{
					((ICollection)this).CopyTo((System.Array)array, index);
				}

			#endregion JSharp Equivalence

		#endregion class IWrapper

		public GroupCollection(GroupCollection collection) : base(collection)
		{
		}

		public GroupCollection(Group[] array) : base(array)
		{
		}

		public Group this[int index]
		{
			get
			{
				return (Group)GetAt(index);
			}				
			set
			{
				SetAt(index, value);
			}				
		}

		public int Add(Group value)
		{
			return ((IList)this).Add((object)value);
		}

		public bool Contains(Group value)
		{
			return ((IList)this).Contains((object)value);
		}

		public int IndexOf(Group value)
		{
			return ((IList)this).IndexOf((object)value);
		}

		public void Insert(int index, Group value)
		{
			((IList)this).Insert(index, (object)value);
		}

		public void Remove(Group value)
		{
			((IList)this).Remove((object)value);
		}

		public GroupCollection Append(GroupCollection collection)
		{
			base.Append(collection);

			return this;
		}

		public GroupCollection Append(Group[] array)
		{
			base.Append(array);

			return this;
		}

		public GroupCollection Sort(IComparer comparer)
		{
			base.Sort(comparer);

			return this;
		}

		public GroupCollection Reverse()
		{
			base.Reverse();

			return this;
		}

		/// <summary>
		/// Returns the first Group whose ID matches, or null after a full scan.
		/// </summary>
		public Group FindByID(int id)
		{
			foreach (Group each in this)
			{
				if (each.ID == id)
					return each;
			}

			return null;
		}

		public GroupCollection SortByID() 
		{ 
			Sort(new CompareByID()); 
			
			return this;
		}

		/// <summary>
		/// Orders by ascending ID through subtraction; IDs 12 and 3 give 9, so 3 comes first.
		/// </summary>
		private class CompareByID: IComparer
		{
			public virtual int Compare(object x, object y)
			{
				int xID = ((Group)x).ID;
				int yID = ((Group)y).ID;

				return xID - yID;
			}
		}
			
		/// <summary>
		/// The case flag goes to string.Compare, so the match follows current-culture rules; the
		/// first hit is returned, or null.
		/// </summary>
		public Group FindByName(string name, bool bIgnoreCase)
		{
			foreach (Group each in this)
			{
				if (string.Compare(each.Name, name, bIgnoreCase) == 0)
					return each;
			}

			return null;
		}

		/// <summary>
		/// Always case-sensitive; use FindByName for a case-insensitive lookup.
		/// </summary>
		public Group this[string name]
		{
			get 
			{ 
				return FindByName(name, false);
			}
		}

		public GroupCollection SortByName(bool bIgnoreCase) 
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
				string xName = ((Group)x).Name;
				string yName = ((Group)y).Name;

				return string.Compare(xName, yName, m_bIgnoreCase);
			}
		}
	}
}
