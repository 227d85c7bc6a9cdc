using System;
using Elrevia.StarTeam.Util;
using Elrevia.StarTeam.Util.JSharp;
using Elrevia.StarTeam;
using Throwable = java.lang.Throwable;

namespace Elrevia.StarTeam
{
	/// <summary>
	/// Base B# class for all Item-based events.
	/// </summary>
	public abstract class ItemEventSource
	{
		internal abstract void addListener(com.quavavio.starteam.ItemListener L);
		internal abstract void removeListener(com.quavavio.starteam.ItemListener L);

		private object m_parent = null;

		internal ItemEventSource(object parent) 
		{
			m_parent = parent;
		}

		/// <summary>
		/// The parent on which this event is firing
		/// </summary>
		public object Parent
		{
			get { return m_parent; }
		}


		/// <summary>
		/// Delegate for the events that corresond to items added, removed, changed and moved
		/// </summary>
		public delegate void Handler(ItemEventSource source, ItemEventArgs e);


		// Class to actually implement the server events, and to fire B# events
		// when these are done.
		private class MyListener : com.quavavio.starteam.ItemListener
		{
			ItemEventSource	m_src = null;

			internal MyListener(ItemEventSource src)
			{
				m_src = src;
			}

			/// <summary>
			/// Raised after one or more Items are removed from the StarTeam repository.
			/// Can be called in response to a Folder.purge call.
			/// </summary>
			public void itemRemoved(com.quavavio.starteam.ItemEvent e)
			{
				// The one listener receives all four server callbacks. A callback whose own event
				// has no subscribers is dropped here without building event args.
				if(m_src.m_ItemRemovedHandler != null)
				{
					ItemEventArgs iea = new ItemEventArgs(e);
					m_src.m_ItemRemovedHandler(m_src, iea);
				}
			}

			/// <summary>
			/// Raised after one or more Items are changed
			/// Can be called in response to a call to Item.update.
			/// </summary>
			public void itemChanged(com.quavavio.starteam.ItemEvent e)
			{
				if(m_src.m_ItemChangedHandler != null)
				{
					ItemEventArgs iea = new ItemEventArgs(e);
					m_src.m_ItemChangedHandler(m_src, iea);
				}
			}

			/// <summary>
			/// Raised after an Item, directly or via the item list, 
			/// is moved from one location to another.
			/// Can be called in response to a ViewMember's setParentFolderID call.
			/// </summary>
			public void itemMoved(com.quavavio.starteam.ItemEvent e)
			{
				if(m_src.m_ItemMovedHandler != null)
				{
					ItemEventArgs iea = new ItemEventArgs(e);
					m_src.m_ItemMovedHandler(m_src, iea);
				}
			}

			/// <summary>
			/// Raised after an item is added to the repository.
			/// </summary>
			public void itemAdded(com.quavavio.starteam.ItemEvent e)
			{
				if(m_src.m_ItemAddedHandler != null)
				{
					ItemEventArgs iea = new ItemEventArgs(e);
					m_src.m_ItemAddedHandler(m_src, iea);
				}
			}
		}
		private MyListener m_listener = null;


		#region Internal Implementation Area

		// Proper implementation of the B# conventions for listening for
		// events.
		private Handler m_ItemRemovedHandler = null;
		private Handler m_ItemChangedHandler = null;
		private Handler m_ItemMovedHandler   = null;
		private Handler m_ItemAddedHandler	 = null;

		/// <summary>
		/// Fired when one or more Item are removed from a StarTeam Repository.<p/>
		/// This event is equivalent to the Java ItemListener.itemRemoved() method.<br/>
		/// Note that the itemRemoved() event is fired under specific circumstances.<br/>
		/// When an item is removed without being purged, the itemMoved()<br/>
		/// event is also fired.<br/>
		/// Please see the confirmation tables for further information.
		/// </summary>
		public event Handler OnItemRemoved
		{
			// The first delegate added to any of the four item events attaches the single shared
			// server listener. Later additions reuse it, because NumHandlers counts all four
			// events together and attach ignores a second call.
			add
			{
				m_ItemRemovedHandler += value;
				if(NumHandlers > 0)
					attach();
			}
			// The count check keeps a remove on a source with no subscribers from reaching the
			// delegate arithmetic or detach.
			remove
			{
				if(NumHandlers > 0)
				{
					m_ItemRemovedHandler -= value;
					// The listener is detached only when no delegate is left on any of the four
					// events, so removing the last handler of one event keeps the others firing.
					if(NumHandlers == 0)
						detach();
				}
			}
		}


		/// <summary>
		/// Fired when one or more items are modified within a StarTeam Repository.<p/>
		/// This event is equivalent to the Java ItemListener.itemChanged() method.
		/// </summary>
		public event Handler OnItemChanged
		{
			add
			{
				m_ItemChangedHandler += value;
				if(NumHandlers > 0)
					attach();
			}
			remove
			{
				if(NumHandlers > 0)
				{
					m_ItemChangedHandler -= value;
					if(NumHandlers == 0)
						detach();
				}
			}
		}


		/// <summary>
		/// Fired when an item is moved from one folder to another.<p/>
		/// DEPRECATED: This event is equivalent to the JAVA ItemListener.itemMoved() method.<br/>
		/// Note that this event is fired under specific circumstances.<br/>
		/// When an item is moved, either of the following events are fired:<ul/>
		///  <li>The itemAdded() and itemRemoved() events are fired when a Folder.refresh()<br/>
		///  is issued and a Folder.setParentFolder() is issued from two different Folder or FolderListManager objects.</li>
		///  <li>When these two conditions are not satisfied, the itemMoved() event is fired instead. </li><p/>
		/// Applications should choose to use either itemMoved() or the combined itemAdded() and itemRemoved().<br/>
		/// Applications that still rely on the itemMoved() method should make sure to hook this event as well as the<br/>
		/// other two events.<br/>
		/// Future implementations may not include this method.
		/// </summary>
		public event Handler OnItemMoved
		{
			add
			{
				m_ItemMovedHandler += value;
				if(NumHandlers > 0)
					attach();
			}
			remove
			{
				if(NumHandlers > 0)
				{
					m_ItemMovedHandler -= value;
					if(NumHandlers == 0)
						detach();
				}
			}
		}


		/// <summary>
		/// Fired when one or more items are added to the StarTeam repository.<p/>
		/// This event is equivalent to the JAVA ItemListener.itemAdded() method.<p/>
		/// Event can be fired in response to a Folder.refresh() issued by a different client.<br/>
		/// Event can also be fired in a client response to any of the following:<br/>
		/// Folder.update(), ViewMember.setParentFolder(), Folder.setParentFolder().<p/>
		/// Please note that the itemMoved() event is also fired when an item is added to a folder.
		/// </summary>
		public event Handler OnItemAdded
		{
			add
			{
				m_ItemAddedHandler += value;
				if(NumHandlers > 0)
					attach();
			}
			remove
			{
				if(NumHandlers > 0)
				{
					m_ItemAddedHandler -= value;
					if(NumHandlers == 0)
						detach();
				}
			}
		}



		// Invoke this method to get the current disk image of
		// the number of registered delegates.
		private int	NumHandlers
		{
			// This counts entries in every invocation list. A delegate added twice counts as two
			// and needs two removes before the listener detaches.
			get
			{
				int n = 0;

				if(m_ItemRemovedHandler != null)
					n += m_ItemRemovedHandler.GetInvocationList().Length;
				if(m_ItemChangedHandler != null)
					n += m_ItemChangedHandler.GetInvocationList().Length;
				if(m_ItemMovedHandler != null)
					n += m_ItemMovedHandler.GetInvocationList().Length;
				if(m_ItemAddedHandler != null)
					n += m_ItemAddedHandler.GetInvocationList().Length;

				return n;
			}
		}


		// Routine to attach to the server
		private void	attach()
		{
			// The listener is stored only after addListener returns. If registration throws,
			// m_listener stays null and the next subscription tries to attach again.
			if(m_listener == null)
			{
				MyListener	L = new MyListener(this);
				this.addListener(L);
				m_listener = L;
			}
		}

		// Routine to detach from the server
		private void	detach()
		{
			if(m_listener != null)
			{
				// The reference is cleared after removal so that a later first subscription
				// registers a new listener instead of reusing a stale one.
				this.removeListener(m_listener);
				m_listener = null;
			}
		}
		#endregion
	}





	/// <summary>
	/// Base B# class for all ItemList events.
	/// </summary>
	public abstract class ItemListEventSource
	{
		internal abstract void addListener(com.quavavio.starteam.ItemListListener L);
		internal abstract void removeListener(com.quavavio.starteam.ItemListListener L);

		private object m_parent = null;

		internal ItemListEventSource(object parent) 
		{
			m_parent = parent;
		}

		/// <summary>
		/// The parent on which this event is firing
		/// </summary>
		public object Parent
		{
			get { return m_parent; }
		}


		/// <summary>
		/// Delegate for the events that corresond to item list refresh events
		/// </summary>
		public delegate void Handler(ItemListEventSource source, ItemListEventArgs e);


		// Class to actually implement the server events, and to fire B# events
		// when these are done.
		private class MyListener : com.quavavio.starteam.ItemListListener
		{
			ItemListEventSource m_src = null;

			internal MyListener(ItemListEventSource src)
			{
				m_src = src;
			}

			/// <summary>
			/// Raised after one or more ItemLists are refreshes with
			/// new item values.
			/// Can be called in response to an ItemListManager.refresh call.
			/// </summary>
			public void itemsChanged(com.quavavio.starteam.ItemListEvent e)
			{
				if(m_src.m_ItemsChangedHandler != null)
				{
					ItemListEventArgs ilea = new ItemListEventArgs(e);
					m_src.m_ItemsChangedHandler(m_src, ilea);
				}
			}
		}
		private MyListener m_listener = null;


		#region Internal Implementation Area

		// Proper implementation of the B# conventions for listening for
		// events.
		/// <summary>
		/// Fired when JAVA ItemListListener.itemsChanged() is called.
		/// </summary>
		private Handler m_ItemsChangedHandler = null;
		/// <summary>
		/// Fired when JAVA ItemListListener.itemsChanged() is called.
		/// </summary>
		public event Handler OnItemsChanged
		{
			add
			{
				// Only one event exists here, so the listener attaches on the first handler and
				// detaches when the last one is removed.
				m_ItemsChangedHandler += value;
				if(NumHandlers > 0)
					attach();
			}
			remove
			{
				if(NumHandlers > 0)
				{
					m_ItemsChangedHandler -= value;
					if(NumHandlers == 0)
						detach();
				}
			}
		}

		// Invoke this method to get the current disk image of
		// the number of registered delegates.
		private int	NumHandlers
		{
			get
			{
				int n = 0;

				// Counts entries in the invocation list, so a duplicate subscription needs a
				// matching remove before detach happens.
				if(m_ItemsChangedHandler != null)
					n += m_ItemsChangedHandler.GetInvocationList().Length;

				return n;
			}
		}


		// Routine to attach to the server
		private void	attach()
		{
			// The field is set only after addListener succeeds, so a failed registration can be
			// retried by the next subscription.
			if(m_listener == null)
			{
				MyListener	L = new MyListener(this);
				this.addListener(L);
				m_listener = L;
			}
		}

		// Routine to detach from the server
		private void	detach()
		{
			if(m_listener != null)
			{
				this.removeListener(m_listener);
				m_listener = null;
			}
		}
		#endregion
	}






	/// <summary>
	/// Base B# class for all Notification events.
	/// </summary>
	public abstract class NotificationEventSource
	{
		internal abstract void addListener(com.quavavio.starteam.NotificationListener L);
		internal abstract void removeListener(com.quavavio.starteam.NotificationListener L);

		private object m_parent = null;

		internal NotificationEventSource(object parent) 
		{
			m_parent = parent;
		}

		/// <summary>
		/// The parent on which this event is firing
		/// </summary>
		public object Parent
		{
			get { return m_parent; }
		}


		/// <summary>
		/// Delegate for notification events
		/// </summary>
		public delegate void Handler(NotificationEventSource source, NotificationEventArgs e);


		// Class to actually implement the server events, and to fire B# events
		// when these are done.
		private class MyListener : com.quavavio.starteam.NotificationListener
		{
			NotificationEventSource m_src = null;

			internal MyListener(NotificationEventSource src)
			{
				m_src = src;
			}

			/// <summary>
			/// Raised when notifications are on, and someone checks something out/in
			/// </summary>
			public void notify(com.quavavio.starteam.NotificationEvent e)
			{
				if(m_src.m_NotifyHandler != null)
				{
					NotificationEventArgs iea = new NotificationEventArgs(e);
					m_src.m_NotifyHandler(m_src, iea);
				}
			}
		}
		private MyListener m_listener = null;


		#region Internal Implementation Area

		// Proper implementation of the B# conventions for listening for
		// events.
		/// <summary>
		/// Fired when someone checks something out/in, if notifications are turned on.
		/// </summary>
		private Handler m_NotifyHandler = null;
		/// <summary>
		/// Fired when someone checks something out/in, if notifications are turned on.
		/// </summary>
		public event Handler OnNotify
		{
			add
			{
				// The first handler registers the notification listener with the server. The guard
				// in attach keeps later handlers from registering a second one.
				m_NotifyHandler += value;
				if(NumHandlers > 0)
					attach();
			}
			remove
			{
				if(NumHandlers > 0)
				{
					m_NotifyHandler -= value;
					if(NumHandlers == 0)
						detach();
				}
			}
		}


		// Invoke this method to get the current disk image of
		// the number of registered delegates.
		private int	NumHandlers
		{
			get
			{
				int n = 0;

				if(m_NotifyHandler != null)
					n += m_NotifyHandler.GetInvocationList().Length;

				return n;
			}
		}


		// Routine to attach to the server
		private void	attach()
		{
			// m_listener is set only after addListener returns, so a throw there leaves the source
			// detached and retryable.
			if(m_listener == null)
			{
				MyListener	L = new MyListener(this);
				this.addListener(L);
				m_listener = L;
			}
		}

		// Routine to detach from the server
		private void	detach()
		{
			if(m_listener != null)
			{
				this.removeListener(m_listener);
				m_listener = null;
			}
		}
		#endregion
	}



	/// <summary>
	/// Collection of Folder objects.  This class adds a bit of syntactic sugar.
	/// This collection is autoboxing
	/// </summary>
	public class FolderCollection : ArrayAdapter, IWrapper
	{
		/// <summary>
		/// One shared empty array stands in for "no folders", so a collection built from nothing or
		/// from null never holds a null array and the count reads as zero.
		/// </summary>
		static private com.quavavio.starteam.Folder[]	EMPTY = new com.quavavio.starteam.Folder[0];
		private com.quavavio.starteam.Folder[]			m_impl = EMPTY;


		/// <summary>
		/// Create an empty collection.
		/// </summary>
		public FolderCollection()
		{
		}


		/// <summary>
		/// Construct a collection from an unboxed array.
		/// </summary>
		public FolderCollection(com.quavavio.starteam.Folder[] impl)
		{
			// A null array leaves the collection empty instead of failing later when the count or
			// an element is read.
			if (impl != null)
			{
				m_impl = impl;
			}
		}


		/// <summary>
		/// Construct by appending the args.
		/// </summary>
		public FolderCollection(FolderCollection collection)
			: base(collection)
		{
		}



		/// <summary>
		/// Construct by appending the args.
		/// </summary>
		public FolderCollection(Folder[] array)
			: base(array)
		{
		}


		/// <summary>
		/// Null in gives null out, not an empty collection. Callers such as
		/// FolderListManager.Folders therefore pass a null result through unchanged.
		/// </summary>
		new public static FolderCollection Wrap(com.quavavio.starteam.Folder[] impl)
		{
			if(impl != null)
				return new FolderCollection(impl);
			return null;
		}


		#region Internal Implementation Area

		// Return a boxed array with the same elements.
		protected override int _GetImplElementCount()
		{
			return m_impl.Length;
		}
		
		/// <summary>
		/// Elements are wrapped one by one when read, so the raw array is never converted as a
		/// whole just to build the collection.
		/// </summary>
		protected override object _GetImplElementAt(int i)
		{
			return Folder.Wrap(m_impl[i]);
		}
		
		/// <summary>
		/// Any value stored through the list interface must be a Folder. Anything else fails this
		/// cast with an InvalidCastException, so the collection never holds a foreign type.
		/// </summary>
		protected override object _GetValidElement(object obj)
		{
			return (Folder)obj;
		}

		object IWrapper.Unwrap()
		{
			return (com.quavavio.starteam.Folder[])this;
		}


		/// <summary>
		/// The raw array is rebuilt only when the collection has been changed since the last
		/// conversion. Otherwise the same cached array is handed back. For example, adding one
		/// folder to a three-folder collection makes the next conversion build a new array of 4 and
		/// clear Modified, and any later conversion returns that same array until the next change.
		/// Callers therefore share one array and should not write into it.
		/// </summary>
		public static implicit operator com.quavavio.starteam.Folder[](FolderCollection arg)
		{
			if (arg.Modified)
			{
				arg.m_impl = new com.quavavio.starteam.Folder[arg.Count];
				for (int i = 0; i < arg.Count; i++)
                    arg.m_impl[i] = arg[i];

				// Clearing the flag only after the copy loop means an exception part way through
				// leaves the collection marked modified, so the next conversion rebuilds again.
				arg.Modified = false;
			}
			return arg.m_impl;
		}

		/// <summary>
		/// Unlike the raw conversion, this builds and returns a fresh wrapped array on every call,
		/// so callers may change it freely.
		/// </summary>
		public static implicit operator Folder[](FolderCollection arg)
		{
			Folder[] impl = new Folder[arg.Count];
			arg.CopyTo(impl, 0);
			return impl;
		}

		#endregion


		/// <summary>
		/// Copy this collection into the specified array.
		/// </summary>
		public void CopyTo(Folder[] array, int index)
		{
			((System.Collections.ICollection)this).CopyTo(array, index);
		}


		/// <summary>
		/// Reads wrap the raw element on demand through GetAt. Writes go through SetAt, which is
		/// expected to mark the collection modified for the raw-array conversion.
		/// </summary>
		public Folder this[int index]
		{
			get { return (Folder)GetAt(index); }
			set { SetAt(index, value); }
		}

		public int Add(Folder value)
		{
			return ((System.Collections.IList)this).Add(value);
		}

		public bool Contains(Folder value)
		{
			return ((System.Collections.IList)this).Contains(value);
		}

		public int IndexOf(Folder value)
		{
			return ((System.Collections.IList)this).IndexOf(value);
		}

		public void Insert(int index, Folder value)
		{
			((System.Collections.IList)this).Insert(index, value);
		}

		public void Remove(Folder value)
		{
			((System.Collections.IList)this).Remove(value);
		}

		new public FolderCollection Append(FolderCollection collection)
		{
			// Each of these returns this collection so that calls can be chained. The collection
			// is changed in place and no copy is made.
			base.Append(collection);
			return this;
		}

		new public FolderCollection Append(Folder[] array)
		{
			base.Append(array);
			return this;
		}

		new public FolderCollection Sort(System.Collections.IComparer comparer)
		{
			base.Sort(comparer);
			return this;
		}

		public FolderCollection Reverse()
		{
			base.Reverse();
			return this;
		}


		/// <summary>
		/// Find an element by its unique ID.
		/// </summary>
		public Folder FindByID(int id)
		{
			// The search is linear, returns the first folder with a matching ID, and returns null
			// when the collection is empty or nothing matches.
			foreach (Folder element in this)
			{
				if (element.ID == id)
					return element;
			}
			return null;
		}

		class CompareByID : System.Collections.IComparer
		{
			public int Compare(object x, object y)
			{
				// Both arguments must be Folder objects, because the cast throws otherwise.
				int	x_id = ((Folder)x).ID;
				int y_id = ((Folder)y).ID;
				// The result sign gives the order: a negative value puts x first, zero leaves them
				// tied and a positive value puts y first. For example, IDs 5 and 9 give -4, so 5
				// sorts first.
				return x_id-y_id;
			}
		}

		/// <summary>
		/// Sort by unique ID.
		/// </summary>
		public FolderCollection SortByID()
		{
			this.Sort(new CompareByID());
			return this;
		}


		/// <summary>
		/// Find an element by name.
		/// </summary>
		/// <param name="name">Name of element to look for (in upper or lower case, but not mixed case)</param>
		/// <param name="bIgnoreCase">set=first element which matches ignoring case; reset=first element which matches exactly</param>
		public Folder FindByName(string name, bool bIgnoreCase)
		{
			// Returns the first folder in the current order whose name matches, or null when none
			// does. Sorting first can change which duplicate is found.
			foreach (Folder element in this)
			{
				// With bIgnoreCase set, names that differ only in case compare equal. The
				// comparison follows the current culture.
				if (string.Compare(element.Name, name, bIgnoreCase) == 0)
				{
					return element;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Find an element by name.
		/// </summary>
		public Folder this[string name]
		{
			// The string indexer always matches case exactly. Use FindByName with bIgnoreCase set
			// for a case-insensitive search.
			get { return FindByName(name, false); }
		}

		class CompareByName : System.Collections.IComparer
		{
			private bool m_bIgnoreCase = false;

			public CompareByName(bool bIgnoreCase)
			{
				m_bIgnoreCase = bIgnoreCase;
			}
			
			public int Compare(object x, object y)
			{
				string x_str = ((Folder)x).Name;
				string y_str = ((Folder)y).Name;
				// This is the culture-aware String.Compare, so the sort order of names can differ
				// between machines with different culture settings.
				return String.Compare(x_str, y_str, m_bIgnoreCase);
			}
		}

		/// <summary>
		/// Sort by name.
		/// </summary>
		public FolderCollection SortByName(bool bIgnoreCase)
		{
			this.Sort(new CompareByName(bIgnoreCase));
			return this;
		}
	}




	/// <summary>
	/// A folder changed event.
	/// </summary>
	public class FolderEventArgs : System.EventArgs, IWrapper
	{
		/// <summary>
		/// The static constructor runs SDKWrapper.Init before this type is first used, so the
		/// client library is ready before any event args are built.
		/// </summary>
		static FolderEventArgs()
		{
			SDKWrapper.Init();
		}

		private com.quavavio.starteam.FolderEvent m_impl = null;
		internal FolderEventArgs(com.quavavio.starteam.FolderEvent impl)
		{
			m_impl = impl;
		}

		public object Unwrap()
		{
			return m_impl;
		}

		public override string ToString()
		{
			return m_impl.ToString();
		}

		public override bool Equals(object obj)
		{
			return m_impl.Equals(obj is IWrapper ? ((IWrapper)obj).Unwrap() : obj);
		}

		public override int GetHashCode()
		{
			return m_impl.GetHashCode();
		}

		public static implicit operator com.quavavio.starteam.FolderEvent(FolderEventArgs arg)
		{
			return arg == null ? null : arg.m_impl;
		}



		/// <summary>
		/// Return the Folder that has been changed.
		/// </summary>
		public Folder NewFolder
		{
			get
			{
				try
				{
					// Library exceptions raised while reading the new folder surface as wrapped
					// .NET exceptions.
					return Folder.Wrap(m_impl.getNewFolder());
				}
				catch (Throwable err)
				{
					throw Wrapper.Wrap(err);
				}
			}
		}


		/// <summary>
		/// Return the Folder that has been changed.
		/// </summary>
		public Folder OldFolder
		{
			get
			{
				try
				{
					return Folder.Wrap(m_impl.getOldFolder());
				}
				catch (Throwable err)
				{
					throw Wrapper.Wrap(err);
				}
			}
		}
	}


	/// <summary>
	/// A collection of Folder objects that matches a given
	/// search criteria.  This is an ItemListManager.<p/>
	/// This object caches its contents as a static snapshot
	/// of the repository.  You can refresh the cache.<p/>
	/// This IItemListManager is designed for referential integrity with the other objects.<br/>
	/// This allows you to iterate items, acquire their children etc.<br/>
	/// 
	/// </summary>
	public class FolderListManager : IWrapper
	{
		/// <summary>
		/// SDKWrapper.Init runs before the first use of this type, ahead of any construction or
		/// call into the client library.
		/// </summary>
		static FolderListManager()
		{
			SDKWrapper.Init();
		}



		private com.quavavio.starteam.FolderListManager m_impl = null;
		// Direct constructor from an unboxed instance.
		public FolderListManager(com.quavavio.starteam.FolderListManager impl)
		{
			m_impl = impl;
		}


		public static FolderListManager Wrap(com.quavavio.starteam.FolderListManager impl)
		{
			if(impl != null)
				return new FolderListManager(impl);
			return null;
		}


		object IWrapper.Unwrap()
		{
			return m_impl;
		}


		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			return m_impl.ToString();
		}


		/// <summary>
		/// Determines whether the specified object is equal to the current object.
		/// </summary>
		/// <param name="obj">The object to compare with the current object. </param>
		/// <returns>Returns a value of true if the specified object is equal to the current object; otherwise returns a value of false.</returns>
		public override bool Equals(object obj)
		{
			FolderListManager	L = obj as FolderListManager;
			// The other wrapper is unwrapped through the implicit operator, so two wrappers are
			// equal when they hold equal server-library managers. A non-wrapper or null argument
			// always gives false.
			return (L != null && this.m_impl.Equals((com.quavavio.starteam.FolderListManager)L));
		}


		/// <summary>
		/// Serves as a hash function for a particular type. 
		/// </summary>
		/// <returns>A hash code for the current object.</returns>
		public override int GetHashCode()
		{
			return m_impl.GetHashCode();
		}


		/// <summary>
		/// Returns a reference to the internal JAVA object.
		/// </summary>
		/// <remarks>This method is recommended for internal use only.</remarks>
		/// <returns>A reference to the internal JAVA object.</returns>
		public static implicit operator com.quavavio.starteam.FolderListManager(FolderListManager arg)
		{
			// A null wrapper converts to null instead of throwing, which lets optional arguments
			// pass straight through to the client library.
			return arg == null ? null : arg.m_impl;
		}



		/// <summary>
		/// Default constructor.<p/>
		/// Construct a new instance of Folder object from the specified View.
		/// </summary>
		/// <param name="view">The view containing this collection.</param>
		public FolderListManager(View view)
		{
			// The view is converted to its server-library type on the way in, so a new manager is
			// built over that same view.
			m_impl = new com.quavavio.starteam.FolderListManager(view);
		}


		/// <summary>
		/// Constructor.<p/>
		/// Construct a new instance of the FolderListManager object from another FolderList.
		/// </summary>
		/// <param name="folderList">FolderListManager to copy the filter and cache from.</param>
		public FolderListManager(FolderListManager folderList)
		{
			m_impl = new com.quavavio.starteam.FolderListManager(folderList);
		}

        /// <summary>
        /// Discard the contents of this FolderListManager instance. 
        /// Discarding the folder cache causes the folders to be unloaded if not referenced elsewhere.
        /// The next time the folders are accessed, the cache is refreshed and the folders are reloaded from the server.
        /// </summary>
        public virtual void Discard()
        {
            try
            {
                m_impl.discard();
            }
            catch (Throwable err)
            {
                throw Wrapper.Wrap(err);
            }
        }


        /// <summary>
        /// Refresh the contents of this FolderListManager instance.<p/>
		/// @see com.quavavio.starteam.FolderListManager#discard()
        /// </summary>
        public virtual void Refresh()
        {
            // Library exceptions caught as Throwable are rethrown as .NET exceptions through
            // Wrapper.Wrap, so callers never handle Java exception types directly.
            try
            {
                m_impl.refresh();
            }
            catch (Throwable err)
            {
                throw Wrapper.Wrap(err);
            }
        }

        /// <summary>
        /// Returns <b>true</b> if the specified folder is included in the FolderListManager,
        /// <b>false</b> if it is excluded. 
        /// This presumes that <b>folder</b> resides in the folder hierarchy.
        /// </summary>
        /// <param name="folder">Folder to check.</param>
        /// <returns><b>true</b> if <b>folder</b> is explicitly included, <b>false</b> if <b>folder</b> is explicitly excluded.</returns>
        public virtual bool IsFolderIncluded(Folder folder)
        {
            try
            {
                return m_impl.isFolderIncluded(folder);
            }
            catch (Throwable err)
            {
                throw Wrapper.Wrap(err);
            }
        }


        /// <summary>
        /// Clear all include filters for this FolderListManager.
        /// </summary>
        public virtual void Clear()
        {
            try
            {
                m_impl.clear();
            }
            catch (Throwable err)
            {
                throw Wrapper.Wrap(err);
            }
        }

        /// <summary>
        /// Exclude folders based on a folder and depth relative to the passed folder.
        /// </summary>
        /// <param name="folder">Folder to exclude, along with its subfolders relative to the passed folder.</param>
        /// <param name="depth">-1: Exclude all the subfolders (recursively), 
        /// 0: Exclude this folder, 1: Exclude this folder's subfolders, 
        /// 2: Exclude 2 levels of subfolders, etc.</param>
        public virtual void ExcludeFolders(Folder folder, int depth)
        {
            try
            {
                m_impl.excludeFolders(folder, depth);
            }
            catch (Throwable err)
            {
                throw Wrapper.Wrap(err);
            }
        }

        /// <summary>
        /// Exclude a folder and all its subfolders from the FolderListManager.
        /// </summary>
        /// <param name="folder">Folder to exclude, along with its subfolders</param>
        public virtual void ExcludeFolder(Folder folder)
        {
            try
            {
                m_impl.excludeFolder(folder);
            }
            catch (Throwable err)
            {
                throw Wrapper.Wrap(err);
            }
        }


        /// <summary>
        /// Include folders based on a folder and depth relative to the passed folder.
        /// </summary>
        /// <param name="folder">Folder to include, along with its subfolders.</param>
        /// <param name="depth">-1: Include all the subfolders (recursively), 
        /// 0: Include only this folder, 1: Include the subfolders of this folder as well, 
        /// 2: Include two levels of subfolders, etc.</param>
        public virtual void IncludeFolders(Folder folder, int depth)
        {
            try
            {
                m_impl.includeFolders(folder, depth);
            }
            catch (Throwable err)
            {
                throw Wrapper.Wrap(err);
            }
        }


        /// <summary>
        /// Include a folder and all its subfolders in the FolderListManager.<p/>
        /// If there are exclude filters, this include filter will override the exclude filters.
        /// </summary>
        /// <param name="folder">Folder to include, along with its subfolders.</param>
        public virtual void IncludeFolder(Folder folder)
        {
            try
            {
                m_impl.includeFolder(folder);
            }
            catch (Throwable err)
            {
                throw Wrapper.Wrap(err);
            }
        }

		/// <summary>
		/// Get the View for this FolderListManager.
		/// </summary>
        public View View
		{
			get
			{
				try
				{
					// View.Wrap is applied to the library result, so a library view comes back as
					// the .NET View wrapper.
					return View.Wrap(m_impl.getView());
                }
				catch (Throwable err)
				{
					throw Wrapper.Wrap(err);
				}
			}
		}



        /// <summary>
        /// Return an array of all the Folders for this FolderListManager.<p/>
        /// This includes all explicitly included folders.
        /// </summary>
        public FolderCollection Folders
        {
            get
            {
                try
                {
                    // A null folder array from the library gives a null collection here, not an
                    // empty one.
                    return FolderCollection.Wrap(m_impl.getFolders());
                }
                catch (Throwable err)
                {
                    throw Wrapper.Wrap(err);
                }
            }
        }

		/// <summary>
		/// Returns true if a refresh is required due to changes affecting the view.
		/// </summary>
		public bool IsRefreshRequired
		{
			get
			{
				try
				{
					return m_impl.isRefreshRequired();
				}
				catch (Throwable err)
				{
					throw Wrapper.Wrap(err);
				}
			}
		}


		/// <summary>
		/// Create an event source for the JAVA FolderListener events.
		/// </summary>
		public FolderEventSource NewFolderEventSource()
		{
			// Each call creates a new source. Handlers subscribe per source, and each source
			// registers its own server listener.
			return new MyFolderEventSource(this);
		}

		/// <summary>
		/// Create an event source for the JAVA FolderTreeListener events.
		/// </summary>
		public FolderTreeEventSource NewFolderTreeEventSource()
		{
			// Each call returns a new, independent tree event source with its own listener.
			return new MyFolderTreeEventSource(this);
		}





		// Wrap JAVA folder events
		private class MyFolderEventSource : FolderEventSource
		{
			internal MyFolderEventSource(FolderListManager parent)
				: base(parent) {}

			/// <summary>
			/// Parent is always the FolderListManager given to the constructor. The second cast
			/// unwraps it to the server-library object that accepts the listener.
			/// </summary>
			internal override void addListener(com.quavavio.starteam.FolderListener L)
			{
				try
				{
					((com.quavavio.starteam.FolderListManager)(FolderListManager)this.Parent).addFolderListener(L);
				}
				catch (Throwable err)
				{
					throw Wrapper.Wrap(err);
				}
			}

			internal override void removeListener(com.quavavio.starteam.FolderListener L)
			{
				try
				{
					((com.quavavio.starteam.FolderListManager)(FolderListManager)this.Parent).removeFolderListener(L);
				}
				catch (Throwable err)
				{
					throw Wrapper.Wrap(err);
				}
			}
		}


		// Wrap JAVA folder tree events.
		private class MyFolderTreeEventSource : FolderTreeEventSource
		{
			internal MyFolderTreeEventSource(FolderListManager parent)
				: base(parent) {}

			/// <summary>
			/// Parent is the wrapping FolderListManager. It is unwrapped before the tree listener
			/// is registered on the server-library object.
			/// </summary>
			internal override void addListener(com.quavavio.starteam.FolderTreeListener L)
			{
				try
				{
					((com.quavavio.starteam.FolderListManager)(FolderListManager)this.Parent).addFolderListener(L);
				}
				catch (Throwable err)
				{
					throw Wrapper.Wrap(err);
				}
			}

			internal override void removeListener(com.quavavio.starteam.FolderTreeListener L)
			{
				try
				{
					((com.quavavio.starteam.FolderListManager)(FolderListManager)this.Parent).removeFolderListener(L);
				}
				catch (Throwable err)
				{
					throw Wrapper.Wrap(err);
				}
			}
		}
	}






	/// <summary>
	/// Base B# class for all FolderList events.
	/// </summary>
	public abstract class FolderEventSource
	{
		internal abstract void addListener(com.quavavio.starteam.FolderListener L);
		internal abstract void removeListener(com.quavavio.starteam.FolderListener L);

		private object m_parent = null;

		internal FolderEventSource(object parent) 
		{
			m_parent = parent;
		}

		/// <summary>
		/// The parent on which this event is firing
		/// </summary>
		public object Parent
		{
			get { return m_parent; }
		}


		/// <summary>
		/// Delegate for the events that corresond to Folder add, remove, change and move
		/// </summary>
		public delegate void Handler(FolderEventSource source, FolderEventArgs e);


		// Class to actually implement the server events, and to fire B# events
		// when these are done.
		private class MyListener : com.quavavio.starteam.FolderListener
		{
			FolderEventSource	m_src = null;

			internal MyListener(FolderEventSource src)
			{
				m_src = src;
			}

			/// <summary>
			/// Raised after one or more Folders are removed from the StarTeam repository.
			/// Can be called in response to a Folder.purge call.
			/// </summary>
			public void folderRemoved(com.quavavio.starteam.FolderEvent e)
			{
				// Callbacks for folder events with no subscribers are dropped here, because the
				// shared listener receives all four.
				if(m_src.m_FolderRemovedHandler != null)
				{
					FolderEventArgs fea = new FolderEventArgs(e);
					m_src.m_FolderRemovedHandler(m_src, fea);
				}
			}

			/// <summary>
			/// Raised after one or more Folders are changed
			/// Can be called in response to a call to Folder.update.
			/// </summary>
			public void folderChanged(com.quavavio.starteam.FolderEvent e)
			{
				if(m_src.m_FolderChangedHandler != null)
				{
					FolderEventArgs fea = new FolderEventArgs(e);
					m_src.m_FolderChangedHandler(m_src, fea);
				}
			}

			/// <summary>
			/// Raised after a Folder, directly or via the Folder list, 
			/// is moved from one location to another.
			/// Can be called in response to a MemberView's setParentFolderID call.
			/// </summary>
			public void folderMoved(com.quavavio.starteam.FolderEvent e)
			{
				if(m_src.m_FolderMovedHandler != null)
				{
					FolderEventArgs fea = new FolderEventArgs(e);
					m_src.m_FolderMovedHandler(m_src, fea);
				}
			}

			/// <summary>
			/// Raised after a Folder is added to the repository.
			/// </summary>
			public void folderAdded(com.quavavio.starteam.FolderEvent e)
			{
				if(m_src.m_FolderAddedHandler != null)
				{
					FolderEventArgs fea = new FolderEventArgs(e);
					m_src.m_FolderAddedHandler(m_src, fea);
				}
			}
		}
		private MyListener m_listener = null;



		#region Internal Implementation Area

		// Proper implementation of the B# conventions for listening for
		// events.
		private Handler m_FolderRemovedHandler = null;
		private Handler m_FolderChangedHandler = null;
		private Handler m_FolderMovedHandler   = null;
		private Handler m_FolderAddedHandler   = null;

		/// <summary>
		/// Fired when folderRemoved is called
		/// Can be called in response to a Folder.purge call.
		/// </summary>
		public event Handler OnFolderRemoved
		{
			add
			{
				// The first delegate on any of the four folder events attaches the one shared
				// listener, and it stays attached until all four are empty.
				m_FolderRemovedHandler += value;
				if(NumHandlers > 0)
					attach();
			}
			remove
			{
				// A remove with nothing subscribed is ignored instead of reaching detach.
				if(NumHandlers > 0)
				{
					m_FolderRemovedHandler -= value;
					if(NumHandlers == 0)
						detach();
				}
			}
		}


		/// <summary>
		/// Fired when folderChanged is called
		/// Can be called in response to a call to Folder.update.
		/// </summary>
		public event Handler OnFolderChanged
		{
			add
			{
				m_FolderChangedHandler += value;
				if(NumHandlers > 0)
					attach();
			}
			remove
			{
				if(NumHandlers > 0)
				{
					m_FolderChangedHandler -= value;
					if(NumHandlers == 0)
						detach();
				}
			}
		}


		/// <summary>
		/// Fired when folderMoved is called
		/// Can be called in response to a MemberFolder's setParentFolderID call.
		/// </summary>
		public event Handler OnFolderMoved
		{
			add
			{
				m_FolderMovedHandler += value;
				if(NumHandlers > 0)
					attach();
			}
			remove
			{
				if(NumHandlers > 0)
				{
					m_FolderMovedHandler -= value;
					if(NumHandlers == 0)
						detach();
				}
			}
		}


		/// <summary>
		/// Fired when folderAdded is called
		/// Can be called in response to a Folder.refresh() issued by a different
		/// client or by a the same client using a different object.
		/// </summary>
		public event Handler OnFolderAdded
		{
			add
			{
				m_FolderAddedHandler += value;
				if(NumHandlers > 0)
					attach();
			}
			remove
			{
				if(NumHandlers > 0)
				{
					m_FolderAddedHandler -= value;
					if(NumHandlers == 0)
						detach();
				}
			}
		}



		// Invoke this method to get the current disk image of
		// the number of registered delegates.
		private int	NumHandlers
		{
			// Duplicate subscriptions each count, so each one needs its own remove before the
			// listener detaches.
			get
			{
				int n = 0;

				if(m_FolderRemovedHandler != null)
					n += m_FolderRemovedHandler.GetInvocationList().Length;
				if(m_FolderChangedHandler != null)
					n += m_FolderChangedHandler.GetInvocationList().Length;
				if(m_FolderMovedHandler != null)
					n += m_FolderMovedHandler.GetInvocationList().Length;
				if(m_FolderAddedHandler != null)
					n += m_FolderAddedHandler.GetInvocationList().Length;

				return n;
			}
		}


		// Routine to attach to the server
		private void	attach()
		{
			// The listener is recorded only after the server accepts it, so a failed attach leaves
			// the field null for a retry.
			if(m_listener == null)
			{
				MyListener	L = new MyListener(this);
				this.addListener(L);
				m_listener = L;
			}
		}

		// Routine to detach from the server
		private void	detach()
		{
			if(m_listener != null)
			{
				this.removeListener(m_listener);
				m_listener = null;
			}
		}
		#endregion
	}





	/// <summary>
	/// Base B# class for all FolderTreeList events.
	/// </summary>
	public abstract class FolderTreeEventSource
	{
		internal abstract void addListener(com.quavavio.starteam.FolderTreeListener L);
		internal abstract void removeListener(com.quavavio.starteam.FolderTreeListener L);

		private object m_parent = null;

		internal FolderTreeEventSource(object parent) 
		{
			m_parent = parent;
		}

		/// <summary>
		/// The parent on which this event is firing
		/// </summary>
		public object Parent
		{
			get { return m_parent; }
		}


		/// <summary>
		/// Delegate for the events that corresond to Folder tree changes
		/// </summary>
		public delegate void Handler(FolderTreeEventSource source, FolderTreeEventArgs e);


		// Class to actually implement the server events, and to fire B# events
		// when these are done.
		private class MyListener : com.quavavio.starteam.FolderTreeListener
		{
			FolderTreeEventSource	m_src = null;

			internal MyListener(FolderTreeEventSource src)
			{
				m_src = src;
			}

			/// <summary>
			/// Raised after one or more Folder Trees are modified within the StarTeam repository.
			/// </summary>
			public void folderTreeChanged(com.quavavio.starteam.FolderTreeEvent e)
			{
				if(m_src.m_FolderTreeChangedHandler != null)
				{
					FolderTreeEventArgs ftea = new FolderTreeEventArgs(e);
					m_src.m_FolderTreeChangedHandler(m_src, ftea);
				}
			}
		}
		private MyListener m_listener = null;


		#region Internal Implementation Area

		// Proper implementation of the B# conventions for listening for
		// events.
		/// <summary>
		/// Fired when a folder is added or removed that is NOT within the 
		/// current scope.
		/// </summary>
		private Handler m_FolderTreeChangedHandler = null;
		/// <summary>
		/// Fired when a folder is added or removed that is NOT within the 
		/// current scope.
		/// </summary>
		public event Handler OnFolderTreeChanged
		{
			add
			{
				// The single tree-change handler list decides attach and detach. The first handler
				// attaches and the last removal detaches.
				m_FolderTreeChangedHandler += value;
				if(NumHandlers > 0)
					attach();
			}
			remove
			{
				if(NumHandlers > 0)
				{
					m_FolderTreeChangedHandler -= value;
					if(NumHandlers == 0)
						detach();
				}
			}
		}


		// Invoke this method to get the current disk image of
		// the number of registered delegates.
		private int	NumHandlers
		{
			get
			{
				int n = 0;

				if(m_FolderTreeChangedHandler != null)
					n += m_FolderTreeChangedHandler.GetInvocationList().Length;

				return n;
			}
		}


		// Routine to attach to the server
		private void	attach()
		{
			// m_listener is assigned after addListener so that an exception leaves nothing
			// recorded and a later subscription retries.
			if(m_listener == null)
			{
				MyListener	L = new MyListener(this);
				this.addListener(L);
				m_listener = L;
			}
		}

		// Routine to detach from the server
		private void	detach()
		{
			if(m_listener != null)
			{
				this.removeListener(m_listener);
				m_listener = null;
			}
		}
		#endregion
	}


	/// <summary>
	/// A folder tree event.
	/// </summary>
	public class FolderTreeEventArgs : System.EventArgs, IWrapper
	{
		static FolderTreeEventArgs()
		{
			SDKWrapper.Init();
	    }

		private com.quavavio.starteam.FolderTreeEvent m_impl = null;
		internal FolderTreeEventArgs(com.quavavio.starteam.FolderTreeEvent impl)
		{
			m_impl = impl;
		}

	    public object Unwrap()
	    {
	        return m_impl;
	    }

	    public override string ToString()
	    {
	        return m_impl.ToString();
	    }

	    public override bool Equals(object obj)
	    {
	        return m_impl.Equals(obj is IWrapper ? ((IWrapper)obj).Unwrap() : obj);
	    }

	    public override int GetHashCode()
	    {
	        return m_impl.GetHashCode();
	    }

	    public static implicit operator com.quavavio.starteam.FolderTreeEvent(FolderTreeEventArgs arg)
	    {
	        return arg == null ? null : arg.m_impl;
	    }



		/// <summary>
		/// Return the Folder Tree that has been changed.
		/// </summary>
		public Folder Folder
		{
			get
			{
				try
				{
					// The fully qualified name is needed because the property is itself named
					// Folder, which would otherwise hide the type.
					return Elrevia.StarTeam.Folder.Wrap(m_impl.getFolder());
				}
				catch (Throwable err)
				{
					throw Wrapper.Wrap(err);
				}
			}
		}
	}
}
