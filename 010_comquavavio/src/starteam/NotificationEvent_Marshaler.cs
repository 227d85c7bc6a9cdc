using System;
using System.Collections;

namespace com.quavavio.starteam
{
	/// <summary>
	/// Marshals server "New" notify events for one item type into NotificationEvents for the
	/// logged-in user, delivered to registered listeners through the event queue.
	/// </summary>
	class NotificationEvent_Marshaler:MPXEventMarshalerImpl,MPXNotifyEvent_Marshaler,FolderTreeListener
	{
		public NotificationEvent_Marshaler(View view, Type type):base(view.getServer())
		{
			this.m_view=view;
			this.m_type=type;
			this.m_userID=this.m_view.getServer().getLoggedInUserID();
			this.m_source=this.m_view.getServer().getServerCacheManager();
			this.m_folders=this.m_view.getFolderTreeEventMarshaler();
			// When the view is deleted, every listener is dropped and the server and folder-tree
			// subscriptions are released.
			this.m_view.addViewListener(new NotificationEvent_Marshaler.ViewDeletedListener(this));
		}


		/// <summary>
		/// Registers a listener to receive notification events.
		/// </summary>
		/// <param name="listener"> a tree listener.
		/// </param>
		/// <param name="scope">description of listener's interest in particular events.
		/// </param>
		/// <seealso cref="com.quavavio.starteam.NotificationEvent">
		/// 
		/// </seealso>
		/// <seealso cref="com.quavavio.starteam.NotificationListener">
		/// 
		/// </seealso>
		/// <seealso cref="#removeListener">
		/// 
		/// </seealso>
		/// <since>
		/// ST 3.5
		/// </since>
		public /*synchronized*/ virtual void  addListener(NotificationListener listener, ItemEventScope scope)
		{
			lock(this)
			{
				m_listeners.addElement(new NotificationEvent_Marshaler.MyListener(this, listener, scope));
				// Only the first listener subscribes to the server cache and folder tree and
				// starts the queue; later listeners share that subscription.
				if (m_listeners.size() == 1)
				{
					m_source.addMPXNotifyEventMarshaler(this);
					m_folders.addListener((FolderTreeListener)this, (FolderEventScope)null);
					getEventQueue().start();

					// NOTE: the server sends us MPX NEW events automatically, but the
					// very first time we are called, we need to initiate the
					// search...
					checkNotifications();
				}
			}
		}
		
		/// <summary>
		/// Unregisters a listener interested in notification events.
		/// </summary>
		/// <param name="listener"> a tree listener.
		/// </param>
		/// <param name="scope">description of listener's interest in particular events.
		/// </param>
		/// <seealso cref="com.quavavio.starteam.NotificationEvent">
		/// 
		/// </seealso>
		/// <seealso cref="com.quavavio.starteam.NotificationListener">
		/// 
		/// </seealso>
		/// <seealso cref="#addListener">
		/// 
		/// </seealso>
		/// <since>
		/// ST 3.5
		/// </since>
		public /*synchronized*/ virtual void  removeListener(NotificationListener listener, ItemEventScope scope)
		{
			lock(this)
			{
				// With no listeners nothing is subscribed, so returning early keeps unsubscribe
				// calls from being made twice.
				if (m_listeners.size() == 0)
					return ;

				java.util.Enumeration iter = m_listeners.elements();
				while (iter.hasMoreElements())
				{
					NotificationEvent_Marshaler.MyListener ml = (NotificationEvent_Marshaler.MyListener) (iter.nextElement());
					if (ml.m_listener == listener)
					{
						// We have to use a '==' instead of && here because of Java's
						// bad parenthesizing.
						if ((scope == null ? 0 : 1) == (ml.m_scope == null ? 0 : 1))
						{
							if (scope == null || scope.isEqualTo(ml.m_scope))
							{
								// Only the first matching registration is removed, so a listener
								// added twice with the same scope stays registered once.
								m_listeners.removeElement(ml);
								break;
							}
						}
					}
				}
				
				// The last removal stops the queue and releases both subscriptions, mirroring the
				// first add in addListener.
				if (m_listeners.size() == 0)
				{
					getEventQueue().stop();
					m_source.removeMPXNotifyEventMarshaler(this);
					m_folders.removeListener((FolderTreeListener)this, (FolderEventScope)null);
				}
			}
		}
		private /*synchronized*/ void  removeAll()
		{
			lock(this)
			{
				// Without listeners nothing is subscribed; otherwise the list is cleared and the
				// last-listener teardown of removeListener runs here.
				if (m_listeners.size() == 0)
					return ;
				m_listeners.setSize(0);
				getEventQueue().stop();
				m_source.removeMPXNotifyEventMarshaler(this);
				m_folders.removeListener((FolderTreeListener)this, (FolderEventScope)null);
			}
		}
		
		public /*synchronized*/ virtual void  handleMPXNotifyEvent(MPXNotifyEvent e)
		{
			lock(this)
			{
				// Filter out events that don't apply
				if (e.getClassID() != m_type.getClassID() || !e.getEventVerb().Equals("New") || !isEventForUser(e.getUserIDs()))
					return;
				
				// Okay, we found some new stuff for this user.
				// Collect the new NotificationItems
				checkNotifications();
			}
		}
		
		/// <summary>
		/// True only if the logged-in user's ID appears in the event's list; an empty list gives
		/// false.
		/// </summary>
		private bool isEventForUser(int[] ids)
		{
			for (int i = 0; i < ids.Length; i++)
				if (m_userID == ids[i])
					return true;
			
			return false;
		}
		
		private void  checkNotifications()
		{
			// Checking is skipped while disconnected, since the server cannot be asked for new
			// items.
			if (!m_view.getServer().isConnected())
				return;
			
			// No listeners to notify, return earlier
			if (m_listeners.size() > 0)
			{
				NotificationItem[] nivs = getNotifications();
				
				for (int i = 0; i < nivs.Length; i++)
				{
					// Items whose parent folder is unknown or that cannot be read come back null
					// and are skipped.
					Item item = getNotificationItem(nivs[i]);

					// The item could have been deleted: nothing to notify about
					if (item != null)
						notify(new NotificationEvent(item));
				}
			}
		}
		
		private NotificationItem[] getNotifications()
		{
			NotifyMethods nm = new NotifyMethods(m_view);
			return nm.listGetNewItems(this.m_type);
		}
		
		/// <summary>
		/// Returns null when the parent folder is not in the tree, the item is not found, or the
		/// server throws; the server error is swallowed.
		/// </summary>
		private Item getNotificationItem(NotificationItem N)
		{
			Item item = null;
			try
			{
				Folder parent = m_folders.findFolder(N.getParentFolderItemID());
				
				if (parent != null)
				{
					item = m_view.getDisembodiedItem(N.getItemID(), m_type);
					if (item != null)
						item.makeEmbodied(parent);
				}
			}
			catch (ServerException)
			{
			}
			return item;
		}
		
		/// <summary>
		/// Calls each listener whose scope holds the item; a listener that throws is reported and
		/// the others are still called.
		/// </summary>
		private void  notify(NotificationEvent e)
		{
			Item item = e.getItem();
			java.util.Enumeration iter = m_listeners.elements();
			while (iter.hasMoreElements())
			{
				MyListener ml = (MyListener) iter.nextElement();
				if (!ml.isListener(item))
					continue;
				try
				{
					ml.m_listener.notify(e);
				}
				catch (java.lang.Throwable ex)
				{
					onUncaughtEventHandlerException(ex);
				}
				catch (System.Exception ex)
				{
					onUncaughtEventHandlerException(ex);
				}
			}
		}
		
		public /*synchronized*/ virtual void  folderTreeChanged(FolderTreeEvent e)
		{
			lock(this)
			{
			}

		}

		/// <summary>
		/// Pairs a listener with its scope; a null scope accepts every item.
		/// </summary>
		private class MyListener
		{
			internal MyListener(NotificationEvent_Marshaler enclosingInstance, NotificationListener listener, ItemEventScope scope)
			{
				this.m_enclosingInstance = enclosingInstance;
				this.m_listener = listener;
				this.m_scope = scope;
			}
			
			public virtual bool isListener(Item item)
			{
				if (m_scope == null)
					return true;
				else
					return m_scope.isMyEvent(item.getParentFolder(), item);
			}

			private NotificationEvent_Marshaler m_enclosingInstance;
			internal NotificationListener m_listener;
			internal ItemEventScope m_scope;
		}

		private View m_view;
		private int m_userID;
		private Server_CacheManager m_source;
		private java.util.Vector m_listeners = new java.util.Vector();
		private Type m_type;
		private FolderTreeEvent_Marshaler m_folders;
		private System.Collections.Hashtable m_notifications = new System.Collections.Hashtable();

		////////////////////////////////////////////////////////////////////////////
		// ViewDeletedListener
		////////////////////////////////////////////////////////////////////////////

		internal class ViewDeletedListener:ViewAdapter
		{
			internal ViewDeletedListener(NotificationEvent_Marshaler enclosingInstance)
			{
				this.myEnclosingInstance = enclosingInstance;
			}

			public override void  viewDeleted(ViewEvent event_Renamed)
			{
				this.myEnclosingInstance.removeAll();
			}

			private NotificationEvent_Marshaler myEnclosingInstance;
		}
	}
}
