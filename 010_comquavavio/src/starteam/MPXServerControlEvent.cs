/*
 * An event that carries a server-control code. When built from a message, the required
 * "ServerControl" string maps "ServerStartup" to 1, "ServerShutdown" to 2 and any other text to
 * UNKNOWN (0). The int constructor stores whatever code it is given, so only that constructor can
 * produce TRANSMITTER_ONLINE or TRANSMITTER_OFFLINE. ToString maps the code back to text, and a
 * code with no name prints as "nFunction=" followed by the number, so 0 gives "nFunction=0".
 */
namespace com.quavavio.starteam
{
using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

/// <summary>
/// Class MPXServerControlEvent.
/// </summary>
[JavaFlags(32)] 
public class MPXServerControlEvent : MPXEvent
{
	private int m_controlFunction;
	public const int UNKNOWN = 0;
	public const int SERVER_STARTUP = 1;
	public const int SERVER_SHUTDOWN = 2;
	public const int TRANSMITTER_ONLINE = 11;
	public const int TRANSMITTER_OFFLINE = 12;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="MPXServerControlEvent"/> class.
	/// </summary>
	/// <param name="msg">A string.</param>
	[JavaThrownExceptions("1;com/quavavio/starteam/MPXException;"), JavaFlags(0)] 
	internal MPXServerControlEvent(String msg) : base(msg)
	{
		initFields();
		
		String strType = getRequiredString(m_eventData, "ServerControl");
		
		if (StringImpl.equals(strType, "ServerStartup"))
		{
			m_controlFunction = SERVER_STARTUP;
		}
		else if (StringImpl.equals(strType, "ServerShutdown"))
		{
			m_controlFunction = SERVER_SHUTDOWN;
		}
		else
		{
			m_controlFunction = UNKNOWN;
		}
		
		dump();
	}
	
	/// <summary>
	/// Initializes a new instance of the <see cref="MPXServerControlEvent"/> class.
	/// </summary>
	/// <param name="controlFunction">The control function.</param>
	[JavaFlags(0)] 
	internal MPXServerControlEvent(int controlFunction) : base("ServerControl", "", "")
	{
		initFields();
		// The code is not range-checked; ToString gives it a name only when it equals one of the
		// named constants.
		m_controlFunction = controlFunction;
		
		dump();
	}
	
	/// <summary>
	/// Gets the control function.
	/// </summary>
	public virtual int getControlFunction()
	{
		return m_controlFunction;
	}
	
	public  override String ToString()
	{
		return (((base.ToString() + " (") + controlFunctionToString(getControlFunction())) + ")");
	}
	
	private static String controlFunctionToString(int nFunction)
	{
		if (nFunction == SERVER_STARTUP)
		{
			return "ServerStartup";
		}
		else if (nFunction == SERVER_SHUTDOWN)
		{
			return "ServerShutdown";
		}
		else if (nFunction == TRANSMITTER_ONLINE)
		{
			return "TransmitterOnline";
		}
		else if (nFunction == TRANSMITTER_OFFLINE)
		{
			return "TransmitterOffline";
		}
		else
		{
			return "nFunction=" + nFunction;
		}
	}
	
	[EditorBrowsableAttribute(EditorBrowsableState.Advanced), JavaFlags(32770)] 
	private void  initFields()
	{
		m_controlFunction = 0;
	}
}
}
