/*
 * Delivers MPX status notifications to registered MPXStatusListener objects. Adding the first
 * listener registers this marshaler with the server's cache manager and starts the event queue;
 * removing the last one stops the queue and unregisters it. handleMPXStatusEvent copies the
 * listener list under the instance lock, then calls the callback picked by the type code on each
 * listener outside that lock. An exception thrown by one listener goes to
 * onUncaughtEventHandlerException, and the remaining listeners are still called.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using Vector = java.util.Vector;

namespace com.quavavio.starteam
{
/// <summary>
/// Class MPXStatus_Marshaler.
/// </summary>
[JavaFlags(32), JavaInterfaces("1;com/quavavio/starteam/MPXStatusEvent_Marshaler;")] 
internal class MPXStatus_Marshaler : MPXEventMarshalerImpl, MPXStatusEvent_Marshaler
{
	private Server m_server;
	private MPXStatusEvent_Source m_source;
	private Vector m_listeners;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="MPXStatus_Marshaler"/> class.
	/// </summary>
	/// <param name="server">The server instance.</param>
	public MPXStatus_Marshaler(Server server) : base(server)
	{
		initFields();
		
		m_server = server;
		m_source = m_server.getServerCacheManager();
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual void addListener(MPXStatusListener listener)
	{
		m_listeners.addElement(listener);
		// A size of 1 after the add means the list was empty before. Adding the same listener
		// twice stores two entries, so it gets two callbacks.
		if (m_listeners.size() == 1)
		{
			m_source.addMPXStatusEventMarshaler(this);
			getEventQueue().start();
		}
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual void removeListener(MPXStatusListener listener)
	{
		// Returning early keeps a remove on an empty list from stopping the queue a second time.
		if (m_listeners.size() == 0)
		{
			return ;
		}
		
		// Only the first matching entry is removed; if the listener is absent, the size does not
		// change and the queue keeps running.
		m_listeners.removeElement(listener);
		if (m_listeners.size() == 0)
		{
			getEventQueue().stop();
			m_source.removeMPXStatusEventMarshaler(this);
		}
	}
	
	/// <summary>
	/// Runs on this marshaler's queue: the status type picks the callback, and the exception
	/// goes with EXCEPTION.
	/// </summary>
	public virtual void handleMPXStatusEvent(int type, MPXException ex)
	{
		object[] listeners;
		// This locks the same monitor as the synchronized add and remove, so the copy never sees a
		// half-finished change.
		lock (this)
		{
			listeners = new object[m_listeners.size()];
			m_listeners.copyInto(listeners);
		}
		MPXStatusEvent statusEvent = new MPXStatusEvent(m_server, ex);
		for (int i = 0; i < listeners.Length; i++)
		{
			MPXStatusListener listener = (MPXStatusListener) listeners[i];
			try
			{
				// A type code that matches no case calls nothing.
				switch (type)
				{
					case MPXStatusEvent_Marshaler.EXCEPTION:
						listener.exception(statusEvent);
						break;
					case MPXStatusEvent_Marshaler.ENABLED:
						listener.enabled(statusEvent);
						break;
					case MPXStatusEvent_Marshaler.DISABLED:
						listener.disabled(statusEvent);
						break;
					case MPXStatusEvent_Marshaler.ONLINE:
						listener.online(statusEvent);
						break;
					case MPXStatusEvent_Marshaler.OFFLINE:
						listener.offline(statusEvent);
						break;
				}
			}
			catch (java.lang.Throwable t)
			{
				onUncaughtEventHandlerException(t);
			}
			catch (System.Exception t)
			{
				onUncaughtEventHandlerException(t);
			}
		}
	}
	
	[EditorBrowsableAttribute(EditorBrowsableState.Advanced), JavaFlags(32770)] 
	private void  initFields()
	{
		m_server = null;
		m_source = null;
		m_listeners = new Vector();
	}
}
}
