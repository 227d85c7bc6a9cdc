/*
 * Turns the library's ItemIDListener callbacks into three .NET events on a source tied to a parent
 * object. One private MyListener is registered through the subclass's addListener when the first
 * handler of any event is added. It is removed through removeListener once the last handler is
 * gone.
 */
using System;

namespace Elrevia.StarTeam
{
	public abstract class ItemIDEventSource
	{
		public delegate void Handler(ItemIDEventSource source, ItemIDEventArgs e);

		/// <summary>
		/// Forwards each callback to the handler field of the matching event on m_src and builds
		/// new ItemIDEventArgs per call; a callback whose event has no handlers is dropped.
		/// </summary>
		private class MyListener : com.quavavio.starteam.ItemIDListener
		{
			private ItemIDEventSource m_src = null;

			internal MyListener(ItemIDEventSource src)
			{
				m_src = src;
			}

			public virtual void itemRemoved(com.quavavio.starteam.ItemIDEvent e)
			{
				if (m_src.m_ItemRemovedHandler != null)
				{
					ItemIDEventArgs args = new ItemIDEventArgs(e);
					m_src.m_ItemRemovedHandler(m_src, args);
				}
			}

			public virtual void itemChanged(com.quavavio.starteam.ItemIDEvent e)
			{
				if (m_src.m_ItemChangedHandler != null)
				{
					ItemIDEventArgs args = new ItemIDEventArgs(e);
					m_src.m_ItemChangedHandler(m_src, args);
				}
			}

			public virtual void itemAdded(com.quavavio.starteam.ItemIDEvent e)
			{
				if (m_src.m_ItemAddedHandler != null)
				{
					ItemIDEventArgs args = new ItemIDEventArgs(e);
					m_src.m_ItemAddedHandler(m_src, args);
				}
			}
		}

		/// <summary>
		/// Subclasses register or unregister the listener on the underlying library object; only
		/// attach and detach call these.
		/// </summary>
		internal abstract void addListener(com.quavavio.starteam.ItemIDListener L);

		internal abstract void removeListener(com.quavavio.starteam.ItemIDListener L);

		private object m_parent = null;
		private Handler m_ItemRemovedHandler = null;
		private Handler m_ItemChangedHandler = null;
		private Handler m_ItemAddedHandler = null;
		private MyListener m_listener = null;

		internal ItemIDEventSource(object parent)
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

		public event Handler OnItemRemoved
		{
			add
			{
				m_ItemRemovedHandler = (Handler)System.Delegate.Combine(m_ItemRemovedHandler, value);
				// NumHandlers counts handlers across all three events, and attach registers the
				// listener only if none is registered yet; for example, adding OnItemAdded after
				// OnItemChanged attaches nothing again.
				if (NumHandlers > 0)
				{
					attach();
				}
			}
			remove
			{
				// Removing a handler when there are none does nothing. Removing a handler that was
				// never added leaves the count unchanged, so no detach happens. Example: removing
				// the only OnItemAdded handler drops the count from 1 to 0 and detaches.
				if (NumHandlers > 0)
				{
					m_ItemRemovedHandler = (Handler)System.Delegate.Remove(m_ItemRemovedHandler, value);
					if (NumHandlers == 0)
					{
						detach();
					}
				}
			}
		}

		public event Handler OnItemChanged
		{
			add
			{
				m_ItemChangedHandler = (Handler)System.Delegate.Combine(m_ItemChangedHandler, value);
				if (NumHandlers > 0)
				{
					attach();
				}
			}
			remove
			{
				if (NumHandlers > 0)
				{
					m_ItemChangedHandler = (Handler)System.Delegate.Remove(m_ItemChangedHandler, value);
					if (NumHandlers == 0)
					{
						detach();
					}
				}
			}
		}

		public event Handler OnItemAdded
		{
			add
			{
				m_ItemAddedHandler = (Handler)System.Delegate.Combine(m_ItemAddedHandler, value);
				if (NumHandlers > 0)
				{
					attach();
				}
			}
			remove
			{
				if (NumHandlers > 0)
				{
					m_ItemAddedHandler = (Handler)System.Delegate.Remove(m_ItemAddedHandler, value);
					if (NumHandlers == 0)
					{
						detach();
					}
				}
			}
		}

		/// <summary>
		/// Sums invocation-list lengths: two OnItemRemoved handlers and one OnItemAdded handler
		/// give 3.
		/// </summary>
		private int NumHandlers
		{
			get
			{
				int count = 0;
				if (m_ItemRemovedHandler != null)
				{
					count += m_ItemRemovedHandler.GetInvocationList().Length;
				}
				if (m_ItemChangedHandler != null)
				{
					count += m_ItemChangedHandler.GetInvocationList().Length;
				}
				if (m_ItemAddedHandler != null)
				{
					count += m_ItemAddedHandler.GetInvocationList().Length;
				}
				return count;
			}
		}

		/// <summary>
		/// m_listener is set only after addListener returns, so if registration throws the field
		/// stays null and the next add tries again.
		/// </summary>
		private void attach()
		{
			if (m_listener == null)
			{
				MyListener listener = new MyListener(this);
				addListener(listener);
				m_listener = listener;
			}
		}

		/// <summary>
		/// The field is cleared only after removeListener returns; if that call throws, the
		/// listener stays recorded.
		/// </summary>
		private void detach()
		{
			if (m_listener != null)
			{
				removeListener(m_listener);
				m_listener = null;
			}
		}
	}
}
