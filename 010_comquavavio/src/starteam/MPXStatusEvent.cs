using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;

namespace com.quavavio.starteam
{
/// <summary>
/// Class MPXStatusEvent.
/// </summary>
public class MPXStatusEvent : java.util.EventObject
{
	/// <summary>
	/// The exception is null when the status event reports no error.
	/// </summary>
	private MPXException m_exception;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="MPXStatusEvent"/> class.
	/// </summary>
	/// <param name="server">The server that is broadcasting events.</param>
	[JavaFlags(0)] 
	internal MPXStatusEvent(Server server) : base(server)
	{
		initFields();
	}
	
	/// <summary>
	/// Initializes a new instance of the <see cref="MPXStatusEvent"/> class.
	/// </summary>
	/// <param name="server">The server that is broadcasting events.</param>
	/// <param name="ex">The MPX exception encountered.</param>
	[JavaFlags(0)] 
	internal MPXStatusEvent(Server server, MPXException ex) : base(server)
	{
		initFields();
		m_exception = ex;
	}
	
	/// <summary>
	/// Gets the server.
	/// </summary>
	public  virtual Server getServer()
	{
		// The source is always the Server passed to the constructor.
		return (Server) getSource();
	}
	
	/// <summary>
	/// Gets the exception.
	/// </summary>
	public  virtual MPXException getException()
	{
		return m_exception;
	}
	
	public  override String ToString()
	{
		return "MPXStatusEvent()";
	}
	
	[EditorBrowsableAttribute(EditorBrowsableState.Advanced), JavaFlags(32770)] 
	private void  initFields()
	{
		m_exception = null;
	}
}
}
