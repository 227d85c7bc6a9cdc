/*
 * Asks for the owner of an object, identified by its ID and component class, within a view. push
 * writes the object ID and then the class ID, and pop reads one int owner ID for getOwnerID. The
 * owner ID is 0 until pop runs, because no initFields is called.
 */
using com.quavavio.starteam.vts.comm;
using com.ms.vjsharp.cor;

namespace com.quavavio.starteam
{
	/// <summary>
/// Summary description for CmdGetObjectOwner.
/// </summary>
[JavaFlags(32)]
internal class CmdGetObjectOwner : CmdMacroProjectSpecificCommand
{
	private int m_nObjectID;
	[JavaFlags(26)]
	private static CommandRoute m_route;
	private int m_nClassID;
	private int m_nOwnerID;
	public CmdGetObjectOwner(Server server, View view, int componentClassID, int nObjectID) : base(server, view)
	{
		
		m_nObjectID = nObjectID;
		m_nClassID = componentClassID;
	}

	[JavaFlags(4)]
	protected internal override bool isRetrySupported()
	{
		return true;
	}
	
	public virtual int getOwnerID()
	{
		return m_nOwnerID;
	}

	[JavaThrownExceptions("1;java/io/IOException;")]
	[JavaFlags(4)]
	protected internal override void push(Command cmd)
	{
		// The object ID goes on the wire before the class ID, which is the reverse of the
		// constructor's parameter order.
		cmd.writeInt(m_nObjectID);
		cmd.writeInt(m_nClassID);
	}

	[JavaFlags(4)]
	[JavaThrownExceptions("1;java/io/IOException;")]
	protected internal override void pop(Command cmd)
	{
		m_nOwnerID = cmd.readInt();
	}

	[JavaFlags(4)]
	internal override CommandRoute getCommandRoute()
	{
		return m_route;
	}
}
}
