/*
 * Caches the server's registered classes as Type_Data entries and hands out Type, File_Type or
 * Folder_Type references for them. fetchAllIDs loads every class number and name once into m_ids
 * and seeds a dirty placeholder entry per class. fetch then replaces those placeholders with full
 * entries carrying property data pulled from the server. discard and discardAll keep m_ids in step
 * with the base cache. Class events from the server mark entries dirty and are then relayed, per
 * event queue, to registered marshalers.
 */
using System;
using java.lang;
using java.util;

namespace com.quavavio.starteam
{
	
	public class Type_Cache : IndexedGlobalCache, MPXClassEvent_Source
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal override void  discard(int id)
		{
			// Removes id from the base cache first, then rebuilds m_ids without it; the new array
			// is one shorter, so id is expected to appear in m_ids exactly once.
			base.discard(id);
			if ((System.Object) m_ids != null)
			{
				int n = m_ids.Length;
				int[] temp = new int[n - 1];
				int j = 0;
				for (int i = 0; i < n; i++)
				{
					int v = (int) m_ids[i];
					if (v != id)
						temp[j++] = v;
				}
				m_ids = temp;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal override void  discardAll()
		{
			base.discardAll();
			// Clearing m_ids makes the next fetchAllIDs call reload the whole class list from the
			// server.
			m_ids = null;
		}
		
		protected internal override int[] fetchAllIDs(System.Object repository)
		{
			// Class ids are loaded only once; later calls return the cached array until discardAll
			// clears it.
			if (m_ids == null)
			{
				Server server = (Server) repository;
				
				CmdLoadRegisteredClasses cmd = new CmdLoadRegisteredClasses();
				cmd.execute(server.useConnection(), server.getSession().getID(), 0, 65535);
				
				System.String[] names = cmd.getClassNames();
				int nameCount = names.Length;
				
				int[] ids = cmd.getClassNumbers();
				int idCount = ids.Length;

				// Names and numbers are paired by index below, so a length mismatch is reported as
				// an internal error.
				if (nameCount != idCount)
					com.quavavio.util.Assert.internalError("Type_Cache.fetchAllIDs(), names=" + nameCount + ", ids=" + idCount);
				
				// cache id array
				this.m_ids = new int[idCount];
				// Copies into a newly allocated array rather than keeping the command's own array.
				Array.Copy(ids, 0, m_ids, 0, idCount);
				
				// cache all new object models now, and xlat table
				for (int i = 0; i < nameCount; i++)
				{
					System.String atomName = names[i];
					System.String typeName = server.getTypeNames().getCanonicalName(atomName);
					
					// Placeholder entry with no properties or translation cache; it is marked
					// dirty right after set so that fetch later fills in the full data.
					Type_Data data = new Type_Data(m_ids[i], atomName, typeName, null, null);

					set(data);
					data.setDirty(true);       // ok, we're out of date again!
				}
			}
			
			return m_ids;
		}

		protected internal override Cacheable[] fetch(System.Object repository, int[] ids)
		{
			int idCount = ids.Length;
			
			Type_Data[] rval = new Type_Data[idCount];
			Server server = (Server) repository;
			for (int i = 0; i < idCount; i++)
			{
				int ID = ids[i];
				
				// Relies on fetchAllIDs having already put an entry for ID in the cache; its table
				// name and canonical name are carried over into the rebuilt entry.
				Type_Data typeData = (Type_Data) this.getCached(ID);
				if (typeData.isFixedType())
				{
					// Got this type from one of our pre-defined list, not from the database; no further work needed.
					rval[i] = typeData;
					continue;
				}
				
				Server_CacheManager serverCM = (Server_CacheManager) this.getParent();
				Property_Cache property_cache = serverCM.getTypeCacheManager(ID).getPropertyCache();
				
				CmdRefreshClassInfo cmd = new CmdRefreshClassInfo(2);
				
				// Fetches the property list for this one class, so each non-fixed id in the batch
				// costs a separate server command.
				cmd.execute(server.useConnection(), server.getSession().getID(), 0, ID);
				com.quavavio.starteam.vts.pickle.PropertyInfo2[] pdata = cmd.getProperties();
				
				Vector properties = new Vector();
				for (int j = 0; j < pdata.Length; j++)
				{
					Property_Data prop_data = new Property_Data(pdata[j]);
					
					// Correct the date flags for the work record date
					fixupWorkRecordDate(prop_data);
					
					// Stores the property through the type's property cache and keeps the object
					// that call returns, so the new Type_Data refers to the cached property
					// instances.
					properties.addElement(property_cache.setPropertyData(prop_data));
				}
				
				System.String dbTableName = typeData.getDBTableName();
				System.String typeName = typeData.getCanonicalName();
				rval[i] = new Type_Data(ID, dbTableName, typeName, properties, cmd.getTranslationCache());
			}
			
			return rval;
		}
		
		private void  fixupWorkRecordDate(Property_Data pd)
		{
			PropertyNames Names = ((Server_CacheManager) this.getParent()).getPropertyNames();
			if (pd.getInternalName().Equals(Names.WORKRECORD_DATE))
			{
				com.quavavio.starteam.vts.pickle.PropertyInfo2 data = pd.getData();
				com.quavavio.starteam.vts.pickle.PropertyInfo2 tempAux = data;
				// ORs the fixed flag value 268435456 into m_flags; only the property whose
				// internal name matches WORKRECORD_DATE is touched.
				tempAux.m_flags = tempAux.m_flags | 268435456;
			}
		}
		
		protected internal override CacheRef newCacheRef(System.Object repository, Cacheable obj)
		{
			Server server = (Server) repository;
			Type_Data data = (Type_Data) obj;
				System.String name = data.getName();
				Type type = null;
				// Names are compared exactly: "File" and "Folder" get their own type classes,
				// every other name gets a plain Type.
				if (name.Equals("File"))
					type = new File_Type(server, data);
				else if (name.Equals("Folder"))
					type = new Folder_Type(server, data);
				else
					type = new Type(server, data);
				
				return type;
		}
		
		internal Type_Cache(Server_CacheManager mgr, int nInitialSize):base(mgr, nInitialSize)
		{
			InitBlock();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal override Cacheable set(Cacheable obj)
		{
			// update data's version number with our, delete notices are not
			// propogated so lastCached in the cache is inappropriate
			
			long lastCached = this.getLastModified();
			// Reading the cache's modification stamp before and after base.set shows whether the
			// store changed it; only then is the new stamp copied onto the entry.
			Cacheable value_ = base.set(obj);
			long thisCacheModified = this.getLastModified();
			
			if (thisCacheModified != lastCached)
				((Type_Data) obj).setLastCached(thisCacheModified);
			
			return value_;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void handleMPXClassEvent(MPXClassEvent @event)
		{
			System.String verb = @event.getEventVerb();
			
			// Only Modify marks the single changed class dirty; any other verb marks every entry
			// dirty.
			if (verb.Equals("Modify"))
			{
				// This does not happen that often -- we expect user's to send
				// notices when they've created new classes
				OnTypeChanged(@event);
			}
			else
			{
				((IndexedGlobalCache) this).setAllDirty();
			}
			
			MPXEventQueue[] Qs = getEventQueues();
			for (int i = 0; i < Qs.Length; i++)
			{
				MPXEventQueue Q = (MPXEventQueue) Qs[i];
				// Each queue gets its own runnable, which later delivers the event only to
				// marshalers attached to that queue.
				Q.postEvent(new AnonymousClassRunnable(this, Q, @event));
			}
		}
		
		private void  OnTypeChanged(MPXClassEvent @event)
		{
			setObjectDirty(@event.getClassID());
		}
		
		private MPXEventQueue[] getEventQueues()
		{
			return ((Server_CacheManager) this.getParent()).getEventQueues();
		}
		
		private void  invokeMPXClassEventMarshalers(MPXEventQueue Q, MPXClassEvent @event)
		{
			// Locks the marshaler list so add and remove calls cannot change it during the walk.
			lock (m_MPXClassEventMarshalers)
			{
				java.util.Enumeration e = m_MPXClassEventMarshalers.elements();
				while (e.hasMoreElements())
				{
					MPXClassEvent_Marshaler m = (MPXClassEvent_Marshaler) e.nextElement();
					if (m.getEventQueue() == Q)
						m.handleMPXClassEvent(@event);
				}
			}
		}
		
		public virtual void  addMPXClassEventMarshaler(MPXClassEvent_Marshaler m)
		{
			lock (m_MPXClassEventMarshalers)
			{
				m_MPXClassEventMarshalers.addElement(m);
			}
		}
		
		public virtual void  removeMPXClassEventMarshaler(MPXClassEvent_Marshaler m)
		{
			lock (m_MPXClassEventMarshalers)
			{
				m_MPXClassEventMarshalers.removeElement(m);
			}
		}

		private void InitBlock()
		{
			m_ids = null;
		    m_MPXClassEventMarshalers = new Vector();
		}
		/// <summary>
		/// Marshalers registered to receive class events; guarded by locking the vector itself.
		/// </summary>
		internal java.util.Vector m_MPXClassEventMarshalers;
		/// <summary>
		/// Class ids from the last full load, or null when they must be reloaded.
		/// </summary>
		internal int[] m_ids;

        #region Nested type: AnonymousClassRunnable

		/// <summary>
		/// Captures the cache, target queue and event so the marshaler dispatch can run later on
		/// that queue.
		/// </summary>
		internal class AnonymousClassRunnable : java.lang.Runnable
		{
			private Type_Cache enclosingInstance;
			internal MPXEventQueue Q;
			internal MPXClassEvent @event;
		    public virtual void  run()
			{
				enclosingInstance.invokeMPXClassEventMarshalers(Q, @event);
			}

            /// <summary>
            /// Creates a new instance of AnonymousClassRunnable
            /// </summary>
            /// <param name="enclosing"></param>
            /// <param name="queue"></param>
            /// <param name="classEvent"></param>
            public AnonymousClassRunnable(Type_Cache enclosing, MPXEventQueue queue, MPXClassEvent classEvent)
			{
				enclosingInstance = enclosing;
				Q = queue;
				@event = classEvent;
			}
		}
		#endregion
	}
}
