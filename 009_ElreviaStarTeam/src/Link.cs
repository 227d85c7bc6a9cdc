/*
 * Exposes SDK links between two items, and lists of them, to .NET code. Link holds one SDK link
 * and forwards every call to it, including update, delete, the pin and unpin calls and each
 * property read; any java.lang.Throwable is rethrown as the exception Wrapper.Wrap returns.
 * LinkCollection keeps an SDK link array as its backing store and gives ArrayAdapter a Link
 * wrapper for each element. When the collection is converted back after the base reports a change,
 * it rebuilds that array from the wrapped elements.
 */
namespace Elrevia.StarTeam
{
	using System;
	using com.quavavio.starteam;
	using Elrevia.StarTeam.Util;
	using Elrevia.StarTeam.Util.JSharp;

	public class Link : IWrapper
	{
		/// <summary>
		/// Runs SDKWrapper.Init before this type is first used.
		/// </summary>
		static Link() { SDKWrapper.Init(); }

		object IWrapper.Unwrap() { return m_impl; }

		public override string ToString()
		{
			return m_impl.ToString();
		}

		public override bool Equals(object obj)
		{
			Link o = obj as Link;
			// The other wrapper is converted to its SDK link by the implicit operator, so equality
			// is whatever the SDK link's Equals decides.
			return o != null && m_impl.Equals((com.quavavio.starteam.Link)o);
		}

		public override int GetHashCode()
		{
			// Delegates to the SDK object, so two wrappers that Equals calls equal also hash
			// alike.
			return m_impl.GetHashCode();
		}

		public static implicit operator com.quavavio.starteam.Link(Link arg)
		{
			// A null wrapper converts to a null SDK link, so null arguments reach the SDK as null.
			return ((arg == null) ? null : arg.m_impl);
		}

		private com.quavavio.starteam.Link m_impl = null;
		public Link(com.quavavio.starteam.Link impl)
		{
			m_impl = impl;
		}
		public static Link Wrap(com.quavavio.starteam.Link impl)
		{
			// Maps a null SDK link to null instead of building an empty wrapper.
			return ((impl == null) ? null : new Link(impl));
		}
		public Link(Item parent, Item child)
		{
			// Creates a new SDK link from parent to child, turning each Item into its SDK object
			// through Item's conversion operator.
			m_impl = new com.quavavio.starteam.Link((com.quavavio.starteam.Item)parent, (com.quavavio.starteam.Item)child);
		}

		public Link(Item parent, int parentRevision, Item child, int childRevision)
		{
			// Same as the two-item constructor, but passes an explicit revision number for each
			// end to the SDK.
			m_impl = new com.quavavio.starteam.Link((com.quavavio.starteam.Item)parent, parentRevision, (com.quavavio.starteam.Item)child, childRevision);
		}
		public virtual void Update()
		{
			try
			{
				// Forwards straight to the SDK link; SDK errors surface as the exception built by
				// Wrapper.Wrap.
				m_impl.update();
			}
			catch (java.lang.Throwable e)
			{
				throw Wrapper.Wrap(e);
			}
		}

		public virtual void Delete()
		{
			try
			{
				m_impl.delete();
			}
			catch (java.lang.Throwable e)
			{
				throw Wrapper.Wrap(e);
			}
		}

		/// <summary>
		/// The four pin and unpin calls only forward to the SDK link; the wrapper adds no rules of
		/// its own about which revision gets pinned.
		/// </summary>
		public virtual void UnpinChild()
		{
			try
			{
				m_impl.unpinChild();
			}
			catch (java.lang.Throwable e)
			{
				throw Wrapper.Wrap(e);
			}
		}

		public virtual void PinChild(Item newChild)
		{
			try
			{
				m_impl.pinChild((com.quavavio.starteam.Item)newChild);
			}
			catch (java.lang.Throwable e)
			{
				throw Wrapper.Wrap(e);
			}
		}

		public virtual void UnpinParent()
		{
			try
			{
				m_impl.unpinParent();
			}
			catch (java.lang.Throwable e)
			{
				throw Wrapper.Wrap(e);
			}
		}

		public virtual void PinParent(Item newParent)
		{
			try
			{
				m_impl.pinParent((com.quavavio.starteam.Item)newParent);
			}
			catch (java.lang.Throwable e)
			{
				throw Wrapper.Wrap(e);
			}
		}
		public static Link LinkAndPin(Item parent, Item child, string comment, bool updateExistingLink)
		{
			try
			{
				// Static factory that lets the SDK create and pin the link in one call, with the
				// comment and the updateExistingLink flag passed through unchanged. A null SDK
				// result comes back as null.
				return Link.Wrap(com.quavavio.starteam.Link.linkAndPin((com.quavavio.starteam.Item)parent, (com.quavavio.starteam.Item)child, comment, updateExistingLink));
			}
			catch (java.lang.Throwable e)
			{
				throw Wrapper.Wrap(e);
			}
		}
		public string Comment
		{
			get
			{
				try
				{
					return m_impl.getComment();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
			set
			{
				try
				{
					m_impl.setComment(value);
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public Item Child
		{
			get
			{
				try
				{
					// Calls the SDK resolve method on every read, so the wrapper caches nothing
					// between reads.
					return Item.Wrap(m_impl.resolveChild());
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public LinkEndpoint ParentEndpoint
		{
			get
			{
				try
				{
					// Returns the endpoint record of the parent end, while Parent resolves the
					// item itself.
					return LinkEndpoint.Wrap(m_impl.getParentEndpoint());
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public Server Server
		{
			get
			{
				try
				{
					return Server.Wrap(m_impl.getServer());
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public Item Parent
		{
			get
			{
				try
				{
					return Item.Wrap(m_impl.resolveParent());
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int CreatedUserID
		{
			get
			{
				try
				{
					return m_impl.getCreatedUserID();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int ID
		{
			get
			{
				try
				{
					return m_impl.getID();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public View View
		{
			get
			{
				try
				{
					return View.Wrap(m_impl.getView());
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public LinkEndpoint ChildEndpoint
		{
			get
			{
				try
				{
					return LinkEndpoint.Wrap(m_impl.getChildEndpoint());
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int ParentFolderItemID
		{
			get
			{
				try
				{
					return m_impl.getParentFolderItemID();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public System.DateTime CreatedTime
		{
			get
			{
				try
				{
					// Converts the SDK date to a DateTime through the explicit conversion on
					// OLEDateAdapter.
					return (System.DateTime)new OLEDateAdapter(m_impl.getCreatedTime());
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public string DebugString
		{
			get
			{
				try
				{
					return m_impl.toDebugString();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}
	}

	/// <summary>
	/// Typed list of Link on top of ArrayAdapter. m_impl is the SDK array the list was created
	/// from, and the overrides below give the base its length and a Link wrapper for any index.
	/// </summary>
	public class LinkCollection : ArrayAdapter, IWrapper
	{
		/// <summary>
		/// Starts as the shared EMPTY array, so m_impl is never null and the element count is 0
		/// rather than an exception.
		/// </summary>
		private com.quavavio.starteam.Link[] m_impl = EMPTY;
		public LinkCollection() { }
		public LinkCollection(com.quavavio.starteam.Link[] impl)
		{
			if (impl != null)
				m_impl = impl;
		}
		/// <summary>
		/// These copying constructors hand the elements to the base class and leave m_impl as
		/// EMPTY.
		/// </summary>
		public LinkCollection(LinkCollection collection) : base(collection) { }
		public LinkCollection(Link[] array) : base(array) { }

		public static LinkCollection Wrap(com.quavavio.starteam.Link[] impl)
		{
			return ((impl == null) ? null : new LinkCollection(impl));
		}
		protected override int _GetImplElementCount()
		{
			return m_impl.Length;
		}

		protected override object _GetImplElementAt(int i)
		{
			return Link.Wrap(m_impl[i]);
		}

		protected override object _GetValidElement(object obj)
		{
			// Casts the value to Link. A value of any other non-null type throws
			// InvalidCastException here; null passes the cast.
			return ((Link)obj);
		}
		/// <summary>
		/// Goes through the SDK-array conversion below, so unwrapping can rebuild and cache m_impl.
		/// </summary>
		object IWrapper.Unwrap() { return (com.quavavio.starteam.Link[])this; }

		private static com.quavavio.starteam.Link[] EMPTY = new com.quavavio.starteam.Link[0];

		/// <summary>
		/// When Modified is set, rebuilds the SDK array in list order, converting each element with
		/// Link's implicit operator, then clears Modified so later conversions return the same
		/// cached array. Example: a three-link list whose base reports Modified after one Add gets
		/// a new four-element array, and a second conversion returns that same array object.
		/// </summary>
		public static implicit operator com.quavavio.starteam.Link[](LinkCollection arg)
		{
			if (arg.Modified)
			{
				arg.m_impl = new com.quavavio.starteam.Link[arg.Count];
				for (int i = 0; i < arg.Count; ++i)
				{
					arg.m_impl[i] = (com.quavavio.starteam.Link)arg[i];
				}
				arg.Modified = false;
			}

			return arg.m_impl;
		}

		public static implicit operator Link[](LinkCollection arg)
		{
			// Builds a fresh Link array of Count elements, so later changes to the returned array
			// do not touch the collection.
			Link[] impl = new Link[arg.Count];
			arg.CopyTo(impl, 0);
			return impl;
		}

		public void CopyTo(Link[] array, int index)
		{
			((System.Collections.ICollection)this).CopyTo((System.Array)array, index);
		}

		public Link this[int index]
		{
			get
			{
				return ((Link)GetAt(index));
			}
			set
			{
				SetAt(index, value);
			}
		}

		public int Add(Link value)
		{
			return ((System.Collections.IList)this).Add((object)value);
		}

		public bool Contains(Link value)
		{
			return ((System.Collections.IList)this).Contains((object)value);
		}

		public int IndexOf(Link value)
		{
			return ((System.Collections.IList)this).IndexOf((object)value);
		}

		public void Insert(int index, Link value)
		{
			((System.Collections.IList)this).Insert(index, (object)value);
		}

		public void Remove(Link value)
		{
			((System.Collections.IList)this).Remove((object)value);
		}

		public LinkCollection Append(LinkCollection collection)
		{
			// Append, Sort and Reverse change this list in place through the base class and return
			// it, so calls can be chained.
			base.Append(collection);
			return this;
		}

		public LinkCollection Append(Link[] array)
		{
			base.Append(array);
			return this;
		}

		public LinkCollection Sort(System.Collections.IComparer comparer)
		{
			base.Sort(comparer);
			return this;
		}

		public LinkCollection Reverse()
		{
			base.Reverse();
			return this;
		}
		public Link FindByID(int id)
		{
			// Linear scan that returns the first link whose ID matches. Each ID read is an SDK
			// call, and null comes back when nothing matches.
			foreach (Link impl in this)
				if (impl.ID == id)
					return impl;

			return null;
		}

		public LinkCollection SortByID()
		{
			Sort(new CompareByID());
			return this;
		}

		/// <summary>
		/// Orders links by ascending ID by returning the difference of the two IDs. For IDs 7 and 3
		/// it returns 4, so 7 sorts after 3.
		/// </summary>
		private class CompareByID : System.Collections.IComparer
		{
			public int Compare(System.Object x, System.Object y)
			{
				int xid = ((Link)x).ID;
				int yid = ((Link)y).ID;
				return xid - yid;
			}
		}
	}
}
