/*
 * Turns the SDK's query listener callbacks into three .NET events. Subclasses supply addListener
 * and removeListener to register with their SDK object. One private MyListener is registered by
 * attach when a subscription leaves at least one handler, and it is removed by detach once the
 * handlers counted across all three events drop to zero. MyListener gets each SDK callback, wraps
 * the event in QueryEventArgs and invokes the matching handler list with this source.
 */
using ss = com.quavavio.starteam;
using Elrevia.StarTeam.Util;
using Elrevia.StarTeam.Util.JSharp;

namespace Elrevia.StarTeam
{
	public abstract class QueryEventSource
	{
		/// <summary>
		/// Called only from attach and detach, each at most once per registration cycle, because
		/// m_listener guards both.
		/// </summary>
		abstract internal void addListener( ss.QueryListener L );
		abstract internal void removeListener( ss.QueryListener L);

		private object m_parent = null;

		internal QueryEventSource( object parent )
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
		
		public delegate void Handler(QueryEventSource source, QueryEventArgs e);

		public event Handler OnQueryDeleted
		{
			add
			{
				m_QueryDeletedHandler += value;
				// The count covers all three events; attach adds the listener only if none is
				// registered yet.
				if ( NumHandlers > 0 )
					attach();   
			}
			remove
			{
				// A remove when no handlers exist is ignored. Removing a handler that was never
				// added leaves the count unchanged, so detach is not reached.
				if ( NumHandlers > 0 )
				{
					m_QueryDeletedHandler -= value;
					if ( NumHandlers == 0 )
						detach();   
				}
			}
		}
		public event Handler OnQueryChanged
		{
			add
			{
				m_QueryChangedHandler += value;
				if ( NumHandlers > 0 )
					attach();   
			}
			remove
			{
				if ( NumHandlers > 0 )
				{
					m_QueryChangedHandler -= value;
					if ( NumHandlers == 0 )
						detach();   
				}
			}
		}
		public event Handler OnQueryAdded
		{
			add
			{
				m_QueryAddedHandler += value;
				if ( NumHandlers > 0 )
					attach();   
			}
			remove
			{
				if ( NumHandlers > 0 )
				{
					m_QueryAddedHandler -= value;
					if ( NumHandlers == 0 )
						detach();   
				}
			}
		}

		private Handler m_QueryDeletedHandler = null;
		private Handler m_QueryChangedHandler = null;
		private Handler m_QueryAddedHandler = null;

		/// <summary>
		/// Counts delegates across all three lists. For example, two OnQueryAdded handlers and one
		/// OnQueryDeleted handler give 3, and the listener stays attached until all three lists are
		/// empty.
		/// </summary>
		private int NumHandlers
		{
			get
			{
				int n = 0;
				if ( m_QueryDeletedHandler != null )
					n += m_QueryDeletedHandler.GetInvocationList().Length;
				if ( m_QueryChangedHandler != null )
					n += m_QueryChangedHandler.GetInvocationList().Length;
				if ( m_QueryAddedHandler != null )
					n += m_QueryAddedHandler.GetInvocationList().Length;
				return n;
			}
		}

		private MyListener m_listener = null;

		private void attach()
		{
			if ( m_listener == null )
			{
				MyListener L = new MyListener(this);
				addListener(L);
				// Stored only after addListener returns, so if registration throws, m_listener
				// stays null and the next subscription tries again.
				m_listener = L;
			}
		}

		private void detach()
		{
			if ( m_listener != null )
			{
				removeListener(m_listener);
				m_listener = null;
			}
		}

		private class MyListener : ss.QueryListener, ss.IFilterQueryListener
		{
			private QueryEventSource m_src = null;
			
			internal MyListener( QueryEventSource src )
			{
				m_src = src;
			}
			
			public void queryDeleted(ss.QueryEvent e)
			{
				// The null check is needed because the shared listener stays attached while
				// another event has handlers. For example, with only OnQueryAdded subscribed, a
				// delete callback does nothing.
				if ( m_src.m_QueryDeletedHandler != null )
				{
					QueryEventArgs args = new QueryEventArgs(e);
					m_src.m_QueryDeletedHandler(m_src, args);
				}
			}
			
			public void queryChanged(ss.QueryEvent e)
			{
				if ( m_src.m_QueryChangedHandler != null )
				{
					QueryEventArgs args = new QueryEventArgs(e);
					m_src.m_QueryChangedHandler(m_src, args);
				}
			}
			
			public void queryAdded(ss.QueryEvent e)
			{
				if ( m_src.m_QueryAddedHandler != null )
				{
					QueryEventArgs args = new QueryEventArgs(e);
					m_src.m_QueryAddedHandler(m_src, args);
				}
			}
		}
	}
}
