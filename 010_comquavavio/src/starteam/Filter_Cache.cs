/*
 * Caches filters per type and keeps both the cache and its listeners in step with server filter
 * events. handleMPXFilterEvent marks cached data stale according to the event verb. It then posts
 * one MarshalerInvocation to each event queue of the parent Server_CacheManager; when the
 * invocation runs, only the marshalers registered for that queue see the event. fetchAll loads a
 * type's filters with two list commands, newCacheRef wraps each loaded record in a Filter, and
 * updateInPlace clears each filter's new data after the base update.
 */
using System;
using System.ComponentModel;
using System.Threading;
using com.ms.vjsharp.cor;
using com.quavavio.starteam;
using com.quavavio.util;

namespace com.quavavio.starteam
{
	
	[JavaInterfaces("1;com/quavavio/starteam/MPXFilterEvent_Source;")]
	[JavaFlags(32)]
	public class Filter_Cache : SimpleSecureResourceCache, MPXFilterEvent_Source
	{
		// INTERNAL: Used internally for Filter change notification
		[JavaFlags(0)]
		internal java.util.Vector m_MPXFilterEventMarshalers;
		
		[JavaFlags(0)]
		internal Filter_Cache(Server_CacheManager mgr, int nInitialSize) : base(mgr, nInitialSize)
		{
			initFields();
		}
		
		/// <summary>
		/// Synchronized, so events are applied to the cache and posted to the queues one at a time.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void handleMPXFilterEvent(MPXFilterEvent @event)
		{
			// An added or deleted filter changes the set of IDs, a modified filter marks only its
			// own object dirty, and any other verb marks the whole cache dirty.
			string verb = @event.getEventVerb();
			if (verb.Equals("New"))
			{
				this.OnFilterAdded(@event);
			}
			else if (verb.Equals("Modify"))
			{
				this.OnFilterChanged(@event);
			}
			else if (verb.Equals("Delete"))
			{
				this.OnFilterDeleted(@event);
			}
			else
			{
				this.setAllDirty();
			}
			
			// Delivery is deferred to each queue: one invocation is posted per queue, and when it
			// runs it calls only the marshalers whose getEventQueue is that queue.
			MPXEventQueue[] queues = this.getEventQueues();
			for (int i = 0; i < queues.Length; i++)
			{
				MPXEventQueue Q = queues[i];
				Q.postEvent(new Filter_Cache.MarshalerInvocation(this, Q, @event));
			}
		}
		
		private void OnFilterAdded(MPXFilterEvent @event)
		{
			this.setIDsModified();
		}
		
		private void OnFilterChanged(MPXFilterEvent @event)
		{
			this.setObjectDirty(@event.getObjectID());
		}
		
		private void OnFilterDeleted(MPXFilterEvent @event)
		{
			this.setIDsModified();
		}
		
		private MPXEventQueue[] getEventQueues()
		{
			return ((Server_CacheManager) getParent()).getEventQueues();
		}
		
		private void invokeMPXFilterEventMarshalers(MPXEventQueue Q, MPXFilterEvent @event)
		{
			// The lock is held while marshalers are called, so additions and removals wait until
			// the walk ends.
			System.Object lockObject = this.m_MPXFilterEventMarshalers;
			System.Threading.Monitor.Enter(lockObject);
			try
			{
				java.util.Enumeration e = this.m_MPXFilterEventMarshalers.elements();
				while (e.hasMoreElements())
				{
					MPXFilterEvent_Marshaler m = (MPXFilterEvent_Marshaler) e.nextElement();
					if (m.getEventQueue() == Q)
					{
						m.handleMPXFilterEvent(@event);
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(lockObject);
			}
		}
		
		public virtual void  addMPXFilterEventMarshaler(MPXFilterEvent_Marshaler m)
		{
			System.Object lockObject = this.m_MPXFilterEventMarshalers;
			System.Threading.Monitor.Enter(lockObject);
			try
			{
				this.m_MPXFilterEventMarshalers.addElement(m);
			}
			finally
			{
				System.Threading.Monitor.Exit(lockObject);
			}
		}
		
		public virtual void  removeMPXFilterEventMarshaler(MPXFilterEvent_Marshaler m)
		{
			System.Object lockObject = this.m_MPXFilterEventMarshalers;
			System.Threading.Monitor.Enter(lockObject);
			try
			{
				this.m_MPXFilterEventMarshalers.removeElement(m);
			}
			finally
			{
				System.Threading.Monitor.Exit(lockObject);
			}
		}
		
		[JavaFlags(4)]
		protected internal override Cacheable[] fetchAll(System.Object repository)
		{
			// Only a Type repository is handled; any other repository reports an internal error
			// and returns null.
			if (repository is Type)
			{
				Type type = (Type) repository;
				Server server = type.getServer();
				int classID = type.getClassID();
				// The list command runs twice for the same class, first with the flag true and
				// then false, and the two results are joined in that order. For example, 3 and 2
				// filters give 5 entries, and the second group starts at index 3.
				CmdFilterGetList cmd = new CmdFilterGetList(server, classID, true);
				cmd.execute();
				Filter_Data[] ownedFilterDatas = cmd.getFilterDatas();
				CmdFilterGetList cmd2 = new CmdFilterGetList(server, classID, false);
				cmd2.execute();
				Filter_Data[] groupFilterDatas = cmd2.getFilterDatas();
				Cacheable[] resultArray = new Filter_Data[ownedFilterDatas.Length + groupFilterDatas.Length];
				System.Array.Copy(ownedFilterDatas, 0, resultArray, 0, ownedFilterDatas.Length);
				System.Array.Copy(groupFilterDatas, 0, resultArray, ownedFilterDatas.Length, groupFilterDatas.Length);
				return resultArray;
			}
			else
			{
				Assert.internalError("Filter_Cache.fetchAll()");
				return null;
			}
		}
		
		[JavaFlags(4)]
		protected internal override CacheRef newCacheRef(System.Object repository, Cacheable obj)
		{
			if (repository is Type)
			{
				Type type = (Type) repository;
				return new Filter(type, (Filter_Data) obj);
			}
			else
			{
				Assert.internalError("Filter_Cache.newCacheRef()");
				return null;
			}
		}
		
		[JavaFlags(4)]
		protected internal override void updateInPlace(System.Object repository, java.util.Vector refs, Cacheable[] objs)
		{
			// The base update runs first; clearNewData is then called on every ref in the vector,
			// each of which must be a Filter.
			base.updateInPlace(repository, refs, objs);
			java.util.Enumeration e = refs.elements();
			while (e.hasMoreElements())
			{
				Filter filter = (Filter) e.nextElement();
				filter.clearNewData();
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private void initFields()
		{
			this.m_MPXFilterEventMarshalers = new java.util.Vector();
		}
		
		[JavaInterfaces("1;java/lang/Runnable;")]
		[JavaFlags(32)]
		[InnerAttribute()]
		internal class MarshalerInvocation : java.lang.Runnable
		{
			private Filter_Cache m_cache;
			[JavaFlags(16)]
			internal MPXEventQueue m_queue;
			[JavaFlags(16)]
			internal MPXFilterEvent m_event;
			public virtual void  run()
			{
				m_cache.invokeMPXFilterEventMarshalers(m_queue, m_event);
			}
			/// <summary>
			/// Holds the cache, the target queue and the event, so that run can deliver the event
			/// later from that queue.
			/// </summary>
			public MarshalerInvocation(Filter_Cache cache, MPXEventQueue queue, MPXFilterEvent @event)
			{
				this.m_cache = cache;
				this.m_queue = queue;
				this.m_event = @event;
			}
		}
	}
}
