/*
 * Wraps SDK MatchedACE objects and lists of them for .NET code. MatchedACE forwards three
 * read-only properties to its SDK object (EffectiveACE, IndexInACL and Permissions) and rethrows
 * any java.lang.Throwable as the exception Wrapper.Wrap returns. MatchedACECollection follows the
 * same pattern as the other collections: an SDK array backs it, ArrayAdapter gets wrappers through
 * the override hooks, and converting back rebuilds the array when the base reports a change.
 */
namespace Elrevia.StarTeam
{
	using System;
	using com.quavavio.starteam;
	using Elrevia.StarTeam.Util;
	using Elrevia.StarTeam.Util.JSharp;

	public class MatchedACE : IWrapper
	{
		/// <summary>
		/// Runs SDKWrapper.Init before this type is first used.
		/// </summary>
		static MatchedACE() { SDKWrapper.Init(); }

		object IWrapper.Unwrap() { return m_impl; }

		public override string ToString()
		{
			return m_impl.ToString();
		}

		public override bool Equals(object obj)
		{
			MatchedACE o = obj as MatchedACE;
			// Equality and hash code both defer to the SDK object, so they stay consistent with
			// each other.
			return o != null && m_impl.Equals((com.quavavio.starteam.MatchedACE)o);
		}

		public override int GetHashCode()
		{
			return m_impl.GetHashCode();
		}

		public static implicit operator com.quavavio.starteam.MatchedACE(MatchedACE arg)
		{
			return ((arg == null) ? null : arg.m_impl);
		}

		private com.quavavio.starteam.MatchedACE m_impl = null;
		public MatchedACE(com.quavavio.starteam.MatchedACE impl)
		{
			m_impl = impl;
		}
		public static MatchedACE Wrap(com.quavavio.starteam.MatchedACE impl)
		{
			// A null SDK object maps to a null wrapper.
			return ((impl == null) ? null : new MatchedACE(impl));
		}
		public EffectiveACE EffectiveACE
		{
			get
			{
				try
				{
					// Wraps the SDK result on each read; null stays null.
					return EffectiveACE.Wrap(m_impl.getEffectiveACE());
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int IndexInACL
		{
			get
			{
				try
				{
					return m_impl.getIndexInACL();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int Permissions
		{
			get
			{
				try
				{
					// Returns the SDK's integer as is; the wrapper does not interpret its bits.
					return m_impl.getPermissions();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}
	}

	public class MatchedACECollection : ArrayAdapter, IWrapper
	{
		/// <summary>
		/// Starts as the shared EMPTY array so the count is 0, not an exception, for a list built
		/// without an SDK array.
		/// </summary>
		private com.quavavio.starteam.MatchedACE[] m_impl = EMPTY;
		public MatchedACECollection() { }
		public MatchedACECollection(com.quavavio.starteam.MatchedACE[] impl)
		{
			if (impl != null)
				m_impl = impl;
		}
		/// <summary>
		/// These copying constructors store their elements in the base class and leave m_impl as
		/// EMPTY.
		/// </summary>
		public MatchedACECollection(MatchedACECollection collection) : base(collection) { }
		public MatchedACECollection(MatchedACE[] array) : base(array) { }

		public static MatchedACECollection Wrap(com.quavavio.starteam.MatchedACE[] impl)
		{
			return ((impl == null) ? null : new MatchedACECollection(impl));
		}
		protected override int _GetImplElementCount()
		{
			return m_impl.Length;
		}

		protected override object _GetImplElementAt(int i)
		{
			return MatchedACE.Wrap(m_impl[i]);
		}

		protected override object _GetValidElement(object obj)
		{
			// Casts to MatchedACE, so a value of any other non-null type throws
			// InvalidCastException.
			return ((MatchedACE)obj);
		}
		object IWrapper.Unwrap() { return (com.quavavio.starteam.MatchedACE[])this; }

		private static com.quavavio.starteam.MatchedACE[] EMPTY = new com.quavavio.starteam.MatchedACE[0];

		/// <summary>
		/// When Modified is set, allocates an SDK array of Count elements, fills it in order
		/// through MatchedACE's implicit operator and clears Modified. Example: two elements give a
		/// two-slot array, and a repeat conversion with no change in between returns that same
		/// array.
		/// </summary>
		public static implicit operator com.quavavio.starteam.MatchedACE[](MatchedACECollection arg)
		{
			if (arg.Modified)
			{
				arg.m_impl = new com.quavavio.starteam.MatchedACE[arg.Count];
				for (int i = 0; i < arg.Count; ++i)
				{
					arg.m_impl[i] = (com.quavavio.starteam.MatchedACE)arg[i];
				}
				arg.Modified = false;
			}

			return arg.m_impl;
		}

		public static implicit operator MatchedACE[](MatchedACECollection arg)
		{
			// Copies the elements into a new array, so the caller can change it without affecting
			// the list.
			MatchedACE[] impl = new MatchedACE[arg.Count];
			arg.CopyTo(impl, 0);
			return impl;
		}

		public void CopyTo(MatchedACE[] array, int index)
		{
			((System.Collections.ICollection)this).CopyTo((System.Array)array, index);
		}

		public MatchedACE this[int index]
		{
			get
			{
				return ((MatchedACE)GetAt(index));
			}
			set
			{
				SetAt(index, value);
			}
		}

		public int Add(MatchedACE value)
		{
			return ((System.Collections.IList)this).Add((object)value);
		}

		public bool Contains(MatchedACE value)
		{
			return ((System.Collections.IList)this).Contains((object)value);
		}

		public int IndexOf(MatchedACE value)
		{
			return ((System.Collections.IList)this).IndexOf((object)value);
		}

		public void Insert(int index, MatchedACE value)
		{
			((System.Collections.IList)this).Insert(index, (object)value);
		}

		public void Remove(MatchedACE value)
		{
			((System.Collections.IList)this).Remove((object)value);
		}

		/// <summary>
		/// Append, Sort and Reverse change the list in place and return this for chaining.
		/// </summary>
		public MatchedACECollection Append(MatchedACECollection collection)
		{
			base.Append(collection);
			return this;
		}

		public MatchedACECollection Append(MatchedACE[] array)
		{
			base.Append(array);
			return this;
		}

		public MatchedACECollection Sort(System.Collections.IComparer comparer)
		{
			base.Sort(comparer);
			return this;
		}

		public MatchedACECollection Reverse()
		{
			base.Reverse();
			return this;
		}
	}
}
