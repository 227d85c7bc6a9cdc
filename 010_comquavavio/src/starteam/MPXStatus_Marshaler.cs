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
		// The first listener registers this marshaler with the source and starts the event queue.
		if (m_listeners.size() == 1)
		{
			m_source.addMPXStatusEventMarshaler(this);
			getEventQueue().start();
		}
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual void removeListener(MPXStatusListener listener)
	{
		// If there are no listeners, nothing happens. This keeps the queue from being stopped
		// twice.
		if (m_listeners.size() == 0)
		{
			return ;
		}
		
		m_listeners.removeElement(listener);
		// Removing the last listener stops the queue before unregistering from the source. This is
		// the reverse of the order used in addListener.
		if (m_listeners.size() == 0)
		{
			getEventQueue().stop();
			m_source.removeMPXStatusEventMarshaler(this);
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
