using System;
using com.quavavio.starteam;
using java.util;
using System.ComponentModel;

namespace Elrevia.StarTeam
{
	public abstract class UserEventSource
	{
		/// <summary>
		/// Access to the parent object. This is the UserAdmin object, the Server object or null if unknown.
		/// </summary>
		public Object Parent { get { return m_parent; } }

		#region Handler properties and private data

		/// <summary>
		/// OnUserDeleted handlers.
		/// </summary>
		[Description("Occurs when any user has been deleted on a StarTeam server."),
		Category("User Event Handling"), Browsable(true)]
		public event Handler OnUserDeleted
		{
			add
			{
				m_UserDeletedHandler += value;
				// The total counts handlers across all three events, and attach ignores a second
				// call, so subscribing to a second event reuses the one listener already attached.
				if (NumHandlers > 0)
				{
					attach();
				}
			}
			remove
			{
				// With no handlers at all there is nothing to remove and detach is not reached.
				if (NumHandlers > 0)
				{
					m_UserDeletedHandler -= value;
					// Detaches only when the last handler of any event leaves; removing every
					// OnUserDeleted handler while OnUserAdded still has one keeps the listener
					// attached.
					if (NumHandlers == 0)
					{
						detach();
					}
				}
			}
		}

		/// <summary>
		/// OnUserChanged handlers.
		/// </summary>
		[Description("Occurs when any user has been changed on a StarTeam server."),
		Category("User Event Handling"), Browsable(true)]
		public event Handler OnUserChanged
		{
			add
			{
				m_UserChangedHandler += value;
				if (NumHandlers > 0)
				{
					attach();
				}
			}
			remove
			{
				if (NumHandlers > 0)
				{
					m_UserChangedHandler -= value;
					if (NumHandlers == 0)
					{
						detach();
					}
				}
			}
		}

		/// <summary>
		/// OnUserAdded handlers.
		/// </summary>
		[Description("Notification event indicating that a user was added to a StarTeam server."),
		Category("User Event Handling"), Browsable(true)]
		public event Handler OnUserAdded
		{
			add
			{
				m_UserAddedHandler += value;
				if (NumHandlers > 0)
				{
					attach();
				}
			}
			remove
			{
				if (NumHandlers > 0)
				{
					m_UserAddedHandler -= value;
					if (NumHandlers == 0)
					{
						detach();
					}
				}
			}
		}

		#endregion

		#region Private data

		private Object m_parent = null;
		private Handler m_UserDeletedHandler = null;
		private Handler m_UserChangedHandler = null;
		private Handler m_UserAddedHandler = null;

		#endregion

		/// <summary>
		/// The underlying listener.
		/// </summary>
		private MyListener m_listener = null;

		/// <summary>
		/// Total number of handlers across all handler types.
		/// </summary>
		private int NumHandlers
		{
			get
			{
				int n = 0;
				// Counts every delegate in every list, duplicates included: one OnUserDeleted
				// handler plus the same OnUserAdded handler added twice gives 3. Attach and detach
				// rely on this total, not on a per-event count.
				if (m_UserDeletedHandler != null) n += m_UserDeletedHandler.GetInvocationList().Length;
				if (m_UserChangedHandler != null) n += m_UserChangedHandler.GetInvocationList().Length;
				if (m_UserAddedHandler != null) n += m_UserAddedHandler.GetInvocationList().Length;
				return n;
			}
		}

		/// <summary>
		/// Attach to the catch-all.
		/// </summary>
		private void attach()
		{
			// The null check keeps a second listener from being registered if attach is reached
			// while one is already held.
			if (m_listener == null)
			{
				MyListener listener = new MyListener(this);
				// The listener is registered before it is stored, so if addListener throws,
				// m_listener stays null and the next subscriber tries again.
				this.addListener(listener);
				m_listener = listener;
			}
		}

		/// <summary>
		/// Detach from the catch-all.
		/// </summary>
		private void detach()
		{
			if (m_listener != null)
			{
				// Unregisters with the same instance that was registered, then clears it so a
				// later subscriber attaches a new one.
				this.removeListener(m_listener);
				m_listener = null;
			}
		}

		#region Private MyListener class

		/// <summary>
		/// Inner class that implements the listener interface.
		/// </summary>
		private class MyListener : UserListener
		{
			private UserEventSource m_src = null;
			
			internal MyListener(UserEventSource src)
			{
				m_src = src;
			}

			#region UserListener_Stub Members

			public void userDeleted(UserEvent e)
			{
				// Reached even when only other user events have handlers; without this check an
				// empty list would be invoked.
				if (m_src.m_UserDeletedHandler != null)
				{
					UserEventArgs args = new UserEventArgs(e);
					// Handlers receive this source, not the listener, as the sender.
					m_src.m_UserDeletedHandler(m_src, args);
				}
			}

			public void userChanged(UserEvent e)
			{
				if (m_src.m_UserChangedHandler != null)
				{
					UserEventArgs args = new UserEventArgs(e);
					m_src.m_UserChangedHandler(m_src, args);
				}
			}

			public void userAdded(UserEvent e)
			{
				if (m_src.m_UserAddedHandler != null)
				{
					UserEventArgs args = new UserEventArgs(e);
					m_src.m_UserAddedHandler(m_src, args);
				}
			}

			#endregion

		}
		#endregion

		#region Basic infrastructure

		/// <summary>
		/// Delegate to handle the events published by this source.
		/// </summary>
		public delegate void Handler(UserEventSource source, UserEventArgs e);

		/// <summary>
		/// Constructor. This is a one-to-one mapping, but there are NO references to the underlying object.
		/// </summary>
		internal UserEventSource(System.Object parent)
		{
			// Only the parent is kept; the source holds no other reference and exposes it through
			// Parent.
			m_parent = parent;
		}

		/// <summary>
		/// Implemented by derived classes to register the listener with the underlying object;
		/// attach and detach call these at most once each per attach cycle.
		/// </summary>
		internal abstract void addListener(UserListener L);
		internal abstract void removeListener(UserListener L);

		#endregion

	}


	public abstract class TypeEventSource
	{
		/// <summary>
		/// Access to the parent object. This is the TypeManager object or null if unknown.
		/// </summary>
		public Object Parent { get { return m_parent; } }

		#region Handler properties and private data

		/// <summary>
		/// OnTypeChanged handlers.
		/// </summary>
		[Description("Notification event indicating that the server's data type list changed."),
		Category("Type Event Handling"), Browsable(true)]
		public event Handler OnTypeChanged
		{
			add
			{
				m_TypeChangedHandler += value;
				// Only one event exists here, so the total equals the OnTypeChanged count and
				// attach registers on its first handler.
				if (NumHandlers > 0)
				{
					attach();
				}
			}
			remove
			{
				// Removal with no handlers does nothing and never calls detach.
				if (NumHandlers > 0)
				{
					m_TypeChangedHandler -= value;
					if (NumHandlers == 0)
					{
						detach();
					}
				}
			}
		}

		#endregion

		#region Private data

		private Object m_parent = null;
		private Handler m_TypeChangedHandler = null;

		#endregion

		/// <summary>
		/// The underlying listener.
		/// </summary>
		private MyListener m_listener = null;

		/// <summary>
		/// Total number of handlers across all handler types.
		/// </summary>
		private int NumHandlers
		{
			get
			{
				int n = 0;
				if (m_TypeChangedHandler != null) n += m_TypeChangedHandler.GetInvocationList().Length;
				return n;
			}
		}

		/// <summary>
		/// Attach to the catch-all.
		/// </summary>
		private void attach()
		{
			if (m_listener == null)
			{
				MyListener listener = new MyListener(this);
				// Registered before being stored, so a throwing addListener leaves m_listener null
				// and a later subscriber retries.
				this.addListener(listener);
				m_listener = listener;
			}
		}

		/// <summary>
		/// Detach from the catch-all.
		/// </summary>
		private void detach()
		{
			if (m_listener != null)
			{
				// Removes the same instance that was added, then clears it for the next attach.
				this.removeListener(m_listener);
				m_listener = null;
			}
		}

		#region Private MyListener class

		/// <summary>
		/// Inner class that implements the listener interface.
		/// </summary>
		private class MyListener : TypeListener
		{
			private TypeEventSource m_src = null;
			
			internal MyListener(TypeEventSource src)
			{
				m_src = src;
			}

			#region TypeListener_Stub Members

			public void typeChanged(TypeEvent e)
			{
				// The list can be empty between the last removal and detach, so it is checked
				// before invoking.
				if (m_src.m_TypeChangedHandler != null)
				{
					TypeEventArgs args = new TypeEventArgs(e);
					m_src.m_TypeChangedHandler(m_src, args);
				}
			}

			#endregion

		}
		#endregion

		#region Basic infrastructure

		/// <summary>
		/// Delegate to handle the events published by this source.
		/// </summary>
		public delegate void Handler(TypeEventSource source, TypeEventArgs e);

		/// <summary>
		/// Constructor. This is a one-to-one mapping, but there are NO references to the underlying object.
		/// </summary>
		internal TypeEventSource(System.Object parent)
		{
			m_parent = parent;
		}

		internal abstract void addListener(TypeListener L);
		internal abstract void removeListener(TypeListener L);

		#endregion

	}


	public abstract class ServerControlEventSource
	{
		/// <summary>
		/// Access to the parent object. This IS valid!
		/// </summary>
		public Object Parent { get { return m_parent; } }

		#region Handler properties and private data

		/// <summary>
		/// OnServerStarted handlers.
		/// </summary>
		[Description("Notification event indicating that the server process has started."),
		Category("ServerControl Event Handling"), Browsable(true)]
		public event Handler OnServerStarted
		{
			add
			{
				m_ServerStartedHandler += value;
				// Counted across OnServerStarted and OnServerStopped; attach ignores a second call,
				// so the single listener is attached once for either event.
				if (NumHandlers > 0)
				{
					attach();
				}
			}
			remove
			{
				if (NumHandlers > 0)
				{
					m_ServerStartedHandler -= value;
					// Detaches only when neither event has any handler left.
					if (NumHandlers == 0)
					{
						detach();
					}
				}
			}
		}

		/// <summary>
		/// OnServerStopped handlers.
		/// </summary>
		[Description("Notification event indicating that the server process has stopped."),
		Category("ServerControl Event Handling"), Browsable(true)]
		public event Handler OnServerStopped
		{
			add
			{
				m_ServerStoppedHandler += value;
				if (NumHandlers > 0)
				{
					attach();
				}
			}
			remove
			{
				if (NumHandlers > 0)
				{
					m_ServerStoppedHandler -= value;
					if (NumHandlers == 0)
					{
						detach();
					}
				}
			}
		}

		#endregion

		#region Private data

		private Object m_parent = null;
		private Handler m_ServerStartedHandler = null;
		private Handler m_ServerStoppedHandler = null;

		#endregion

		/// <summary>
		/// The underlying listener.
		/// </summary>
		private MyListener m_listener = null;

		/// <summary>
		/// Total number of handlers across all handler types.
		/// </summary>
		private int NumHandlers
		{
			get
			{
				int n = 0;
				if (m_ServerStartedHandler != null) n += m_ServerStartedHandler.GetInvocationList().Length;
				if (m_ServerStoppedHandler != null) n += m_ServerStoppedHandler.GetInvocationList().Length;
				return n;
			}
		}

		/// <summary>
		/// Attach to the catch-all.
		/// </summary>
		private void attach()
		{
			if (m_listener == null)
			{
				MyListener listener = new MyListener(this);
				// Registered before being stored, so if addListener throws, attach is retried by
				// the next subscriber.
				this.addListener(listener);
				m_listener = listener;
			}
		}

		/// <summary>
		/// Detach from the catch-all.
		/// </summary>
		private void detach()
		{
			if (m_listener != null)
			{
				// Unregisters the stored instance and clears it so a later attach creates a new
				// listener.
				this.removeListener(m_listener);
				m_listener = null;
			}
		}

		#region Private MyListener class

		/// <summary>
		/// Inner class that implements the listener interface.
		/// </summary>
		private class MyListener : ServerControlListener
		{
			private ServerControlEventSource m_src = null;
			
			internal MyListener(ServerControlEventSource src)
			{
				m_src = src;
			}

			#region ServerControlListener_Stub Members

			public void serverStarted(ServerControlEvent e)
			{
				// The listener gets both start and stop notifications, so each checks its own
				// list, which may be empty.
				if (m_src.m_ServerStartedHandler != null)
				{
					ServerControlEventArgs args = new ServerControlEventArgs(e);
					m_src.m_ServerStartedHandler(m_src, args);
				}
			}

			public void serverStopped(ServerControlEvent e)
			{
				if (m_src.m_ServerStoppedHandler != null)
				{
					ServerControlEventArgs args = new ServerControlEventArgs(e);
					m_src.m_ServerStoppedHandler(m_src, args);
				}
			}

			#endregion

		}
		#endregion

		#region Basic infrastructure

		/// <summary>
		/// Delegate to handle the events published by this source.
		/// </summary>
		public delegate void Handler(ServerControlEventSource source, ServerControlEventArgs e);

		/// <summary>
		/// Constructor. This is a one-to-one mapping, but there are NO references to the underlying object.
		/// </summary>
		internal ServerControlEventSource(System.Object parent)
		{
			m_parent = parent;
		}

		internal abstract void addListener(ServerControlListener L);
		internal abstract void removeListener(ServerControlListener L);

		#endregion

	}
}
