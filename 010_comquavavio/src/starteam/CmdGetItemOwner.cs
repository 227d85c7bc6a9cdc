/*
 * Asks for the owner of one item within a view's project. push sends the item ID and pop reads a
 * single int owner ID, which getOwnerID returns. Before pop runs, the owner ID keeps the default
 * 0, as this class has no initFields.
 */
using com.quavavio.starteam.vts.comm;
using com.ms.vjsharp.cor;

namespace com.quavavio.starteam
{
	/// <summary>
/// Summary description for CmdGetItemOwner.
/// </summary>
[JavaFlags(32)]
internal class CmdGetItemOwner : CmdMacroProjectSpecificCommand
{
	private int m_nItemID;
	private int m_nOwnerID;
	[JavaFlags(26)]
	private static CommandRoute m_route;
	public CmdGetItemOwner(Server server, View view, int nItemID) : base(server, view)
	{
		
		m_nItemID = nItemID;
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

	[JavaFlags(4)]
	[JavaThrownExceptions("1;java/io/IOException;")]
	protected internal override void push(Command cmd)
	{
		cmd.writeInt(m_nItemID);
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
