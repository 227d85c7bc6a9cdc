/*
 * Turns the wrapped API's view listener callbacks into three .NET events, built the same way as
 * ProjectEventSource. A single MyListener is registered through the abstract addListener while any
 * handler exists, and unregistered through removeListener when the count drops to zero. Each
 * callback is translated into a ViewEventArgs and sent to the matching handler list, with this
 * source as the sender.
 */
namespace Elrevia.StarTeam
{
	public abstract class ViewEventSource
	{
		private object m_parent = null;

		internal ViewEventSource( object parent )
		{
			m_parent = parent;
		}
		public object Parent
		{
			get
			{
				return m_parent;
			}
		}

		public delegate void Handler( 
			ViewEventSource source,
			ViewEventArgs e
			);

		private Handler m_ViewDeletedHandler = null;
		private Handler m_ViewChangedHandler = null;
		private Handler m_ViewAddedHandler = null;

		/// <summary>
		/// The listener is registered when the first handler of any of the three events is added. A
		/// nonzero total after adding calls attach, which does nothing if already attached.
		/// </summary>
		public event Handler OnViewDeleted
		{
			add
			{
				m_ViewDeletedHandler += value;
				if ( NumHandlers > 0 )
					attach();
			}
			remove
			{
				// Removal is skipped entirely when no handlers exist. Otherwise the listener is
				// detached only once the total across all three events is zero, so removing a
				// deleted handler while a changed handler remains keeps it registered.
				if ( NumHandlers > 0 )
				{
					m_ViewDeletedHandler -= value;
					if ( NumHandlers == 0 )
						detach();
				}
			}
		}
		public event Handler OnViewChanged
		{
			add
			{
				m_ViewChangedHandler += value;
				if ( NumHandlers > 0 )
					attach();
			}
			remove
			{
				if ( NumHandlers > 0 )
				{
					m_ViewChangedHandler -= value;
					if ( NumHandlers == 0 )
						detach();
				}
			}
		}
		public event Handler OnViewAdded
		{
			add
			{
				m_ViewAddedHandler += value;
				if ( NumHandlers > 0 )
					attach();
			}
			remove
			{
				if ( NumHandlers > 0 )
				{
					m_ViewAddedHandler -= value;
					if ( NumHandlers == 0 )
						detach();
				}
			}
		}

		/// <summary>
		/// A delegate added twice appears twice in its invocation list and is counted twice, so it
		/// must be removed twice before detach runs.
		/// </summary>
		private int NumHandlers
		{
			get
			{
				int result = 0;
				if ( m_ViewDeletedHandler != null )
					result += m_ViewDeletedHandler.GetInvocationList().Length;
				if ( m_ViewChangedHandler != null )
					result += m_ViewChangedHandler.GetInvocationList().Length;
				if ( m_ViewAddedHandler != null )
					result += m_ViewAddedHandler.GetInvocationList().Length;
				return result;
			}
		}

		private MyListener m_listener = null;
		private void attach()
		{
			if ( m_listener == null )
			{
				MyListener impl = new MyListener( this );
				addListener( impl );
				m_listener = impl;
			}
		}
		private void detach()
		{
			// m_listener is cleared only after removeListener returns; if unregistering throws,
			// the field still refers to the listener.
			if ( m_listener != null )
			{
				removeListener( m_listener );
				m_listener = null;
			}
		}
		private class MyListener
			: com.quavavio.starteam.ViewListener
		{
			private ViewEventSource m_src = null;
			internal MyListener( ViewEventSource src )
			{
				m_src = src;
			}
			public void viewDeleted( com.quavavio.starteam.ViewEvent e )
			{ 
				// The handler field is read when the callback arrives, so the current list is
				// used, and any kind of event with no handler is ignored.
				if ( m_src.m_ViewDeletedHandler != null )
				{
					ViewEventArgs npe = new ViewEventArgs( e );
					m_src.m_ViewDeletedHandler(
						m_src, 
						npe
						);
				}
			}
			public void viewChanged( com.quavavio.starteam.ViewEvent e )
			{ 
				if ( m_src.m_ViewChangedHandler != null )
				{
					ViewEventArgs npe = new ViewEventArgs( e );
					m_src.m_ViewChangedHandler(
						m_src, 
						npe
						);
				}
			}
			public void viewAdded( com.quavavio.starteam.ViewEvent e )
			{ 
				if ( m_src.m_ViewAddedHandler != null )
				{
					ViewEventArgs npe = new ViewEventArgs( e );
					m_src.m_ViewAddedHandler(
						m_src, 
						npe
						);
				}
			}
		}
		internal abstract void addListener( 
			com.quavavio.starteam.ViewListener L );
		internal abstract void removeListener( 
			com.quavavio.starteam.ViewListener L );
	}
}
