/*
 * Caches view data per project and keeps it current from MPX object events. Each event updates or
 * discards the cached data by its verb. It is then forwarded once per event queue of the parent
 * cache manager as a task, and each task reaches only the marshalers bound to that queue. A view
 * counts as stale when its data is dirty or lacks any cacheable property. Stale views are reloaded
 * by one View_Cmd_GetProperties call each.
 */
namespace com.quavavio.starteam
{

	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.cor;

	[JavaFlags(32), JavaInterfaces("1;com/quavavio/starteam/MPXViewEvent_Source;")]
	public partial class View_Cache : TypedResource_Cache, MPXViewEvent_Source
	{
		[JavaFlags(0)]
		internal View_Cache(Server_CacheManager mgr, Type type) : base(mgr, type)
		{
			View_Cache cache = this;
			cache.initFields();
			// This must follow initFields, which resets the count to 0; reversed, isFullyPopulated
			// would check no properties and call every view fully populated.
			m_nCacheablePropertyCount = type.getCacheablePropertyCount();
		}

		[MethodImpl(MethodImplOptions.Synchronized), JavaFlags(36)]
		protected internal override void discard(int id)
		{
			// An entry that is cached is not removed but replaced by empty data holding only the
			// ID; IDs that are not cached are ignored.
			object cached = this.getCached(id);
			if (cached != null)
			{
				TypedResource_Data typedResource_Data = new TypedResource_Data(this.getTypeData());
				typedResource_Data.setID(id);
				this.set(typedResource_Data);
			}
		}

		[JavaFlags(4)]
		protected internal override Cacheable[] fetch(object repository, int[] ids)
		{
			Project project = (Project)repository;
			Server server = project.getServer();
			int count = ids.Length;
			TypedResource_Data[] entries = new TypedResource_Data[ids.Length];
			for (int i = 0; i < count; i++)
			{
				// Each returned entry is the data object already in the cache, wrapped in a View
				// and loaded by one GetProperties call per ID, so n IDs cost n server calls.
				entries[i] = (TypedResource_Data)this.getCached(ids[i]);
				View view = new View(server, project, entries[i]);
				View_Cmd_GetProperties.execute(server, view);
			}
			return entries;
		}
		[JavaFlags(4)]
		protected internal override CacheRef newCacheRef(object repository, Cacheable obj)
		{
			Project project = (Project)repository;
			Server server = project.getServer();
			TypedResource_Data data = (TypedResource_Data)obj;
			View result = new View(server, project, data);
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void handleMPXViewEvent(MPXObjectEvent @event)
		{
			View_Cache @object = this;
			string eventVerb = @event.getEventVerb();
			TypedResource_Data data = @object.getData(@event);
			// Any verb other than New, Modify or Delete cannot be matched to one entry, so the
			// whole cache is marked dirty.
			if (eventVerb.Equals("New"))
				@object.OnViewAdded(@event, data);
			else if (eventVerb.Equals("Modify"))
				@object.OnViewChanged(@event, data);
			else if (eventVerb.Equals("Delete"))
				@object.OnViewDeleted(@event, data);
			else
				this.setAllDirty();
			// Marshalers run later on their own queue's thread, through ViewEventTask, rather than
			// inside this synchronized handler.
			foreach (MPXEventQueue mPXEventQueue in @object.getEventQueues())
			{
				mPXEventQueue.postEvent(new View_Cache.ViewEventTask(this, mPXEventQueue, @event, data));
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void refresh(Project project, java.util.Vector views)
		{
			java.util.Vector vector = null;
			// Without MPX there are no events to mark entries dirty, so every requested view is
			// refreshed; with MPX only stale views are, and none means no call.
			if (!base.isMPXAvailable())
			{
				vector = views;
			}
			else
			{
				vector = new java.util.Vector();
				if (!this.checkRefresh(views, vector))
					return;
			}
			base.internalRefresh(project, vector);
		}

		public virtual bool isRefreshIDsRequired(long timestampIDs)
		{
			// For example, timestamp 100 against last-modified 150 gives true; equal values give
			// false.
			return timestampIDs < this.getIDsLastModified();
		}

		public virtual bool checkRefresh(java.util.Vector views, java.util.Vector refreshThese)
		{
			java.util.Enumeration enumeration = views.elements();
			while (enumeration.hasMoreElements())
			{
				View view = (View)enumeration.nextElement();
				TypedResource_Data data = (TypedResource_Data)view.getCachedObject();
				if (data.isDirty() || !this.isFullyPopulated(data))
				{
					// A null refreshThese makes this a quick test that returns true at the first
					// stale view; otherwise all stale views are collected.
					if (refreshThese == null)
						return true;
					else
						refreshThese.addElement(view);
				}
			}
			return refreshThese != null && refreshThese.size() > 0;
		}
		[JavaFlags(4)]
		protected internal override bool isFetchRequired(Cacheable obj, object repository)
		{
			if (base.isFetchRequired(obj, repository))
				return true;
			if (!this.isFullyPopulated((TypedResource_Data)obj))
				return true;
			return false;
		}

		[JavaFlags(4)]
		protected internal virtual bool isFullyPopulated(TypedResource_Data data)
		{
			// With a count of 3, data holding values at indices 0 and 2 but not 1 returns false at
			// i = 1.
			for (int i = 0; i < m_nCacheablePropertyCount; i++)
				if (!data.hasValue(i))
					return false;
			return true;
		}

		private void OnViewAdded(MPXObjectEvent @event, TypedResource_Data data)
		{
			this.set(data);
			// Adding or deleting a view changes the ID set, unlike Modify, so only those handlers
			// mark the IDs modified.
			this.setIDsModified();
		}

		private void OnViewChanged(MPXObjectEvent @event, TypedResource_Data data)
		{
			this.set(data);
		}

		private void OnViewDeleted(MPXObjectEvent @event, TypedResource_Data data)
		{
			this.discard(data.getID());
			this.setIDsModified();
		}

		private MPXEventQueue[] getEventQueues()
		{
			Server_CacheManager cacheManager = (Server_CacheManager)this.getParent();
			return cacheManager.getEventQueues();
		}

		private void invokeMPXViewEventMarshalers(
			MPXEventQueue Q,
			MPXObjectEvent @event,
			TypedResource_Data data)
		{
			lock (m_MPXViewEventMarshalers)
			{
				java.util.Enumeration enumAnon = m_MPXViewEventMarshalers.elements();
				while (enumAnon.hasMoreElements())
				{
					MPXViewEvent_Marshaler marshaler = (MPXViewEvent_Marshaler) enumAnon.nextElement();
					// Marshalers bound to other queues are skipped here; their queue's own task
					// invokes them.
					if (marshaler.getEventQueue() == Q)
					{
						marshaler.handleMPXViewEvent(@event, data);
					}
				}
			}
		}


		public virtual void addMPXViewEventMarshaler(MPXViewEvent_Marshaler m)
		{
			lock (m_MPXViewEventMarshalers)
			{
				m_MPXViewEventMarshalers.addElement(m);
			}
		}

		public virtual void removeMPXViewEventMarshaler(MPXViewEvent_Marshaler m)
		{
			lock (m_MPXViewEventMarshalers)
			{
				m_MPXViewEventMarshalers.removeElement(m);
			}
		}

		[JavaFlags(4)]
		protected internal override int[] fetchAllIDs(object repository)
		{
			// Views are fetched only by explicit IDs here; this path reports an internal error and
			// returns null.
			com.quavavio.util.Assert.internalError("View_Cache.fetchAllIDs()");
			return null;
		}

		[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
		private void initFields()
		{
			m_MPXViewEventMarshalers = new java.util.Vector();
			m_nCacheablePropertyCount = 0;
		}

		[Inner, JavaFlags(32), JavaInterfaces("1;java/lang/Runnable;")]
		internal class ViewEventTask : java.lang.Runnable
		{
			private View_Cache this0;
			private MPXEventQueue val_Q;
			private MPXObjectEvent val_event;
			private TypedResource_Data val_data;

			public virtual void run()
			{
				this.this0.invokeMPXViewEventMarshalers(this.val_Q, this.val_event, this.val_data);
			}

			public ViewEventTask(View_Cache viewCache, MPXEventQueue queue, MPXObjectEvent objectEvent, TypedResource_Data data)
			{
				this.this0 = viewCache;
				this.val_Q = queue;
				this.val_data = data;
				this.val_event = objectEvent;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(32772)]
			protected internal virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(32769)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
