/*
 * Turns the wrapped API's project listener callbacks into three .NET events. Adding the first
 * handler of any event calls attach, which creates one MyListener and registers it through the
 * abstract addListener. Removing the last handler calls detach, which unregisters it through
 * removeListener. Subclasses supply those two methods for a particular parent. MyListener reads
 * the handler fields when each callback arrives, so handlers added later are still invoked.
 */
namespace Elrevia.StarTeam
{
	public abstract class ProjectEventSource
	{
		private object m_parent = null;

		internal ProjectEventSource( object parent )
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
			ProjectEventSource source,
			ProjectEventArgs e
			);

		private Handler m_ProjectDeletedHandler = null;
		private Handler m_ProjectChangedHandler = null;
		private Handler m_ProjectAddedHandler = null;

		public event Handler OnProjectDeleted
		{
			add
			{
				m_ProjectDeletedHandler += value;
				if ( NumHandlers > 0 )
					attach();
			}
			remove
			{
				// With no handlers registered, removal does nothing. The listener is detached only
				// when the total across all three events reaches zero: with one deleted and one
				// added handler, removing the added one leaves a total of one, and the listener
				// stays registered.
				if ( NumHandlers > 0 )
				{
					m_ProjectDeletedHandler -= value;
					if ( NumHandlers == 0 )
						detach();
				}
			}
		}
		public event Handler OnProjectChanged
		{
			add
			{
				m_ProjectChangedHandler += value;
				if ( NumHandlers > 0 )
					attach();
			}
			remove
			{
				if ( NumHandlers > 0 )
				{
					m_ProjectChangedHandler -= value;
					if ( NumHandlers == 0 )
						detach();
				}
			}
		}
		public event Handler OnProjectAdded
		{
			add
			{
				m_ProjectAddedHandler += value;
				if ( NumHandlers > 0 )
					attach();
			}
			remove
			{
				if ( NumHandlers > 0 )
				{
					m_ProjectAddedHandler -= value;
					if ( NumHandlers == 0 )
						detach();
				}
			}
		}

		/// <summary>
		/// Counts every delegate in the three invocation lists, so a handler added twice counts
		/// twice.
		/// </summary>
		private int NumHandlers
		{
			get
			{
				int result = 0;
				if ( m_ProjectDeletedHandler != null )
					result += m_ProjectDeletedHandler.GetInvocationList().Length;
				if ( m_ProjectChangedHandler != null )
					result += m_ProjectChangedHandler.GetInvocationList().Length;
				if ( m_ProjectAddedHandler != null )
					result += m_ProjectAddedHandler.GetInvocationList().Length;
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
				// m_listener is set only after addListener returns, so if registration throws it
				// stays null and the next add tries again.
				m_listener = impl;
			}
		}
		private void detach()
		{
			if ( m_listener != null )
			{
				removeListener( m_listener );
				m_listener = null;
			}
		}
		private class MyListener
			: com.quavavio.starteam.ProjectListener
		{
			private ProjectEventSource m_src = null;
			internal MyListener( ProjectEventSource src )
			{
				m_src = src;
			}
			public void projectDeleted( com.quavavio.starteam.ProjectEvent e )
			{ 
				// The listener receives all three kinds of callback and skips any kind with no
				// handler; one ProjectEventArgs is shared by every handler in the list.
				if ( m_src.m_ProjectDeletedHandler != null )
				{
					ProjectEventArgs npe = new ProjectEventArgs( e );
					m_src.m_ProjectDeletedHandler(
						m_src, 
						npe
						);
				}
			}
			public void projectChanged( com.quavavio.starteam.ProjectEvent e )
			{ 
				if ( m_src.m_ProjectChangedHandler != null )
				{
					ProjectEventArgs npe = new ProjectEventArgs( e );
					m_src.m_ProjectChangedHandler(
						m_src, 
						npe
						);
				}
			}
			public void projectAdded( com.quavavio.starteam.ProjectEvent e )
			{ 
				if ( m_src.m_ProjectAddedHandler != null )
				{
					ProjectEventArgs npe = new ProjectEventArgs( e );
					m_src.m_ProjectAddedHandler(
						m_src, 
						npe
						);
				}
			}
		}
		internal abstract void addListener( 
			com.quavavio.starteam.ProjectListener L );
		internal abstract void removeListener( 
			com.quavavio.starteam.ProjectListener L );
	}
}
