/*
 * Keeps the cache of server users as User_Data entries, each holding an id, full name and a
 * logically-deleted flag, and hands out User references for them. fetchAll loads the whole list,
 * choosing a newer or older server command by what the server reports it supports.
 * handleMPXUserEvent turns each user event into a User_Data, applies it to the cache according to
 * the event verb, then posts it to every event queue, where only marshalers attached to that queue
 * receive it. The property names used to read events come from the cache manager at construction.
 */
using System;
using java.lang;
using java.util;
using com.quavavio.util;

namespace com.quavavio.starteam
{
	
	public class User_Cache : SimpleGlobalCache, MPXUserEvent_Source
	{
		private System.String m_USER_FULL_NAME;
		private System.String m_DELETED_USER_ID;
		internal java.util.Vector m_MPXUserEventMarshalers;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  handleMPXUserEvent(MPXObjectEvent @event)
		{
			System.String verb = @event.getEventVerb();
			
			// Built before the verb is checked, so every event, including unknown verbs, must
			// carry the full-name and deleted-user-id properties.
			User_Data userData = getUserData(@event);
			
			if (verb.Equals("New"))
			{
				OnUserAdded(@event, userData);
			}
			else if (verb.Equals("Modify"))
			{
				OnUserChanged(@event, userData);
			}
			else if (verb.Equals("Delete"))
			{
				OnUserDeleted(@event, userData);
			}
			else
			{
				// Unknown verbs update no single entry; every entry is marked dirty instead.
				this.setAllDirty();
			}

            MPXEventQueue[] Qs = getEventQueues();
            for (int i = 0; i < Qs.Length; i++)
            {
                MPXEventQueue Q = (MPXEventQueue) Qs[i];
                // The same User_Data built above travels with the event to each queue's
                // marshalers.
                Q.postEvent(new AnonymousClassRunnable(this, Q, @event, userData));
            }
		}
		
		private User_Data getUserData(MPXObjectEvent @event)
		{
			int userID = @event.getObjectID();
			
			System.String userFullName = (System.String) ((MPXPropertiesEvent) @event).getValue(m_USER_FULL_NAME);
			
			int returnedValue;
			// Any value other than -1 sets returnedValue to 1 and so userIsLogicallyDeleted to
			// true; for example 42 marks the user deleted.
			if (((java.lang.Integer) ((MPXPropertiesEvent) @event).getValue(m_DELETED_USER_ID)).intValue() == - 1)
			{
				/* IsDeleted is false here since DELETEDUSERID = -1, which is
				* assigned to users who are NOT logically deleted
				*/
				returnedValue = 0;
			}
			else
			{
				returnedValue = 1;
			}
			bool userIsLogicallyDeleted = returnedValue != 0;
			return new User_Data(userID, userFullName, userIsLogicallyDeleted);
		}
		
		private void  OnUserAdded(MPXObjectEvent @event, User_Data data)
		{
			set(data);
		}
		
		private void  OnUserChanged(MPXObjectEvent @event, User_Data newUser)
		{
			User_Data oldUser = (User_Data) getCached(newUser.getID());
			// update the cache if the user is not cached yet or has changed
			if (oldUser == null || !newUser.isEqualTo(oldUser))
			{
				 // put it in the cache
				set(newUser);
			}
		}
		
		private void  OnUserDeleted(MPXObjectEvent @event, User_Data newUser)
		{
			// Handled like a modify: a delete rewrites the cached entry with the deleted flag
			// taken from the event rather than removing it.
			User_Data oldUser = (User_Data) getCached(newUser.getID());
			// update the cache if the user is not cached yet or has changed
			if (oldUser == null || !newUser.isEqualTo(oldUser))
			{
				 // put it in the cache
				set(newUser);
			}
		}
		
		private MPXEventQueue[] getEventQueues()
		{
			return ((Server_CacheManager) this.getParent()).getEventQueues();
		}
		
		private void  invokeMPXUserEventMarshalers(MPXEventQueue Q, MPXObjectEvent @event, User_Data data)
		{
			lock (m_MPXUserEventMarshalers)
			{
				java.util.Enumeration e = m_MPXUserEventMarshalers.elements();
				while (e.hasMoreElements())
				{
					MPXUserEvent_Marshaler m = (MPXUserEvent_Marshaler) e.nextElement();
					// Only marshalers whose queue is this same queue object receive the event.
					if (m.getEventQueue() == Q)
						m.handleMPXUserEvent(@event, data);
				}
			}
		}
		
		public virtual void  addMPXUserEventMarshaler(MPXUserEvent_Marshaler m)
		{
			lock (m_MPXUserEventMarshalers)
			{
				m_MPXUserEventMarshalers.addElement(m);
			}
		}
		
		public virtual void  removeMPXUserEventMarshaler(MPXUserEvent_Marshaler m)
		{
			lock (m_MPXUserEventMarshalers)
			{
				m_MPXUserEventMarshalers.removeElement(m);
			}
		}
		
		protected internal override Cacheable[] fetchAll(System.Object repository)
		{
			if (repository is Server)
			{
				Server server = (Server) repository;
				var users = this.fetchUsers(server);
				// An empty user list is reported as an internal error.
				if (users.Length == 0)
					com.quavavio.util.Assert.internalError("User_Cache.fetchAll(), length=0");
				return users;
			}
			else
			{
				// Any repository other than a Server is reported as an internal error.
				com.quavavio.util.Assert.internalError("User_Cache.fetchAll(), class=" + repository.GetType().FullName);
				return null;
			}
		}

		private Cacheable[] fetchUsers(Server server)
		{
			// Servers reporting support for (100, "1.14") use the combined users-and-groups
			// command; others use the older load-all-users command.
			if (server.supports((short) 100, "1.14"))
			{
				return fetchUsersNewWay(server);
			}
			else
			{
				return fetchUsersOldWay(server);
			}
		}
		
		private Cacheable[] fetchUsersNewWay(Server server)
		{
			bool currentStatus = true;
			
			CmdGetUsersAndGroups cmd = new CmdGetUsersAndGroups(server, 1, true);
			cmd.execute();
			int[] ids = cmd.getIDs();
			System.String[] names = cmd.getNames();
			
			Cacheable[] rval = new User_Data[ids.Length];
			for (int i = 0; i < ids.Length; i++)
			{
				// The deleted flag is !isCurrent(i) == true, which is true exactly when the user
				// is not current; isCurrent false gives deleted true.
				User_Data user = new User_Data(ids[i], names[i], !cmd.isCurrent(i) == currentStatus);
				rval[i] = user;
			}
			return rval;
		}
		
		private Cacheable[] fetchUsersOldWay(Server server)
		{
			CmdLoadAllUsers cmd = new CmdLoadAllUsers(server, server.getClassID("User"));
			cmd.execute();
			
			java.util.Hashtable current = cmd.getCurrentUsers();
			java.util.Hashtable deleted = cmd.getDeletedUsers();
			
			// Sized for both tables; current users fill the front of the array and deleted users
			// follow, each group in hashtable key order.
			Cacheable[] rval = new User_Data[current.size() + deleted.size()];
			int index = 0;
			
			java.util.Enumeration e = current.keys();

			while (e.hasMoreElements())
			{
				java.lang.Integer key = (java.lang.Integer) e.nextElement();
				System.String fullName = (System.String) current.get(key);

                rval[index++] = new User_Data(key.intValue(), fullName, false);
			}
			
			e = deleted.keys();
			
			while (e.hasMoreElements())
			{
				java.lang.Integer key = (java.lang.Integer) e.nextElement();
				System.String fullName = (System.String) deleted.get(key);

                rval[index++] = new User_Data(key.intValue(), fullName, true);
			}

            return rval;
        }
		
		protected internal override CacheRef newCacheRef(System.Object repository, Cacheable obj)
		{
			return new User((Server) repository, (User_Data) obj);
		}
		
		internal User_Cache(Server_CacheManager mgr, int nInitialSize):base(mgr, nInitialSize)
		{
			InitBlock();
			// Assigned after InitBlock, which nulls these fields, so the manager's names are what
			// remain.
			m_USER_FULL_NAME = mgr.getPropertyNames().USER_FULL_NAME;
			m_DELETED_USER_ID = mgr.getPropertyNames().DELETED_USER_ID;
		}
		private void  InitBlock()
		{
			m_USER_FULL_NAME = null;
			m_DELETED_USER_ID = null;
            m_MPXUserEventMarshalers = new Vector();
        }


		#region Nested type: AnonymousClassRunnable

		internal class AnonymousClassRunnable : java.lang.Runnable
		{
			private User_Cache enclosingInstance;
			internal MPXEventQueue Q;
			internal MPXObjectEvent @event;
			internal User_Data data;
		    public virtual void  run()
			{
				enclosingInstance.invokeMPXUserEventMarshalers(Q, @event, data);
			}

            /// <summary>
            /// Creates a new instance of AnonymousClassRunnable
            /// </summary>
            /// <param name="enclosing"></param>
            /// <param name="queue"></param>
            /// <param name="objectEvent"></param>
            /// <param name="userData"></param>
            public AnonymousClassRunnable(User_Cache enclosing, MPXEventQueue queue, MPXObjectEvent objectEvent, User_Data userData)
			{
				enclosingInstance = enclosing;
				Q = queue;
				@event = objectEvent;
				data = userData;
			}
		}
		#endregion
	}
}
