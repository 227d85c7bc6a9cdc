/*
 * Exposes three .NET events, for deleted, changed and added filters, on top of a single library
 * FilterListener. The listener is created and registered through the abstract addListener when
 * handlers first appear. It is removed through removeListener once the handler count across all
 * three events falls back to zero. MyListener turns each library callback into a call to the
 * matching delegate, passing this source and a new FilterEventArgs. Subclasses decide which
 * library object the listener is attached to.
 */
using com.quavavio.starteam;

namespace Elrevia.StarTeam 
{
using com.quavavio.starteam;

public abstract class FilterEventSource
{
	public delegate void Handler(FilterEventSource source, FilterEventArgs e);

	internal FilterEventSource(object parent)
	{
		m_parent = parent;
	}

	public object Parent
	{
		get { return m_parent; }
	}


	public event FilterEventSource.Handler OnFilterDeleted
	{
		add
		{
			// The count includes the handler just added; attach registers the listener only if
			// none is registered yet.
			m_FilterDeletedHandler += value;
			if (NumHandlers > 0)
				attach();
		}

		remove
		{
			// With no handlers at all, removal does nothing. Removing a delegate that was never
			// added leaves the count unchanged, so the listener stays registered.
			if (NumHandlers > 0)
			{
				m_FilterDeletedHandler -= value;
				if (NumHandlers == 0)
					detach();
			}
		}
	}


	public event FilterEventSource.Handler OnFilterChanged
	{
		add
		{
			m_FilterChangedHandler += value;
			if (NumHandlers > 0)
				attach();
		}

		remove
		{
			if (NumHandlers > 0)
			{
				m_FilterChangedHandler -= value;
				if (NumHandlers == 0)
					detach();
			}
		}
	}


	public event FilterEventSource.Handler OnFilterAdded
	{
		add
		{
			m_FilterAddedHandler += value;
			if (NumHandlers > 0)
				attach();
		}

		remove
		{
			if (NumHandlers > 0)
			{
				m_FilterAddedHandler -= value;
				if (NumHandlers == 0)
					detach();
			}
		}
	}


	/// <summary>
	/// Counts invocation-list entries across all three events, so the same delegate added twice
	/// counts as two. For example, one handler on OnFilterDeleted and two on OnFilterAdded give 3,
	/// and removing the deleted handler leaves 2, so there is no detach.
	/// </summary>
	private int NumHandlers
	{
		get
		{
			int i = 0;

			if (m_FilterDeletedHandler != null)
				i += m_FilterDeletedHandler.GetInvocationList().Length;

			if (m_FilterChangedHandler != null)
				i += m_FilterChangedHandler.GetInvocationList().Length;

			if (m_FilterAddedHandler != null)
				i += m_FilterAddedHandler.GetInvocationList().Length;

			return i;
		}
	}


	private void attach()
	{
		// Keeps a single registered listener however many handlers are added. The field is set
		// only after addListener returns, so a throwing addListener leaves nothing recorded.
		if (m_listener == null)
		{
			MyListener listener = new MyListener(this);
			addListener(listener);
			m_listener = listener;
		}
	}


	private void detach()
	{
		if (m_listener != null)
		{
			// Clearing the field lets the next first subscription register a fresh listener.
			removeListener(m_listener);
			m_listener = null;
		}
	}


	//
	// Listener callback methods
	//
	private class MyListener : FilterListener
	{
		private FilterEventSource m_src = null;
		internal MyListener(FilterEventSource src) { m_src = src; }

		public void filterDeleted(FilterEvent e)
		{
			// Each delegate is read when the callback arrives, so an event with no handlers left
			// is skipped even while the listener stays registered for the others.
			if (m_src.m_FilterDeletedHandler != null)
			{
				FilterEventArgs args = new FilterEventArgs(e);
				m_src.m_FilterDeletedHandler(m_src, args);
			}
		}

		public void filterChanged(FilterEvent e)
		{
			if (m_src.m_FilterChangedHandler != null)
			{
				FilterEventArgs args = new FilterEventArgs(e);
				m_src.m_FilterChangedHandler(m_src, args);
			}
		}

		public void filterAdded(FilterEvent e)
		{
			if (m_src.m_FilterAddedHandler != null)
			{
				FilterEventArgs args = new FilterEventArgs(e);
				m_src.m_FilterAddedHandler(m_src, args);
			}
		}
	} // MyListener

	/// <summary>
	/// Subclasses connect the listener to the library object they represent; in this class, attach
	/// and detach are the callers.
	/// </summary>
	internal abstract void addListener(FilterListener L);
	internal abstract void removeListener(FilterListener L);


	/// <summary>
	/// Returned unchanged by Parent; this class does not otherwise use it.
	/// </summary>
	private object m_parent = null;
	private Handler m_FilterDeletedHandler = null;
	private Handler m_FilterChangedHandler = null;
	private Handler m_FilterAddedHandler = null;
	private MyListener m_listener = null;
} // FilterEventSource
} // namespace Elrevia.StarTeam
