/*
 * Requests a class ID related to the given component class, with no View. The component class ID
 * goes to the base constructor and push adds nothing. pop reads one int into the public m_classID
 * field, which holds -1 until a reply arrives.
 */
using System.ComponentModel;
using com.quavavio.starteam.vts.comm;
using com.ms.vjsharp.cor;

namespace com.quavavio.starteam
{
	/// <summary>
/// Summary description for CmdGetQueryClassID.
/// </summary>
[JavaFlags(32)]
internal class CmdGetQueryClassID : CmdMacroComponentServiceCommand
{
	[JavaFlags(26)]
	private static CommandRoute m_route;
	public int m_classID;
	
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	[JavaFlags(32770)]
	private void initFields()
	{
		m_classID = -1;
	}

	public CmdGetQueryClassID(Server server, int componentClassID) : base(server, (View)null, componentClassID)
	{
		initFields();
	}

	[JavaFlags(4)]
	protected internal override bool isRetrySupported()
	{
		return true;
	}

	[JavaFlags(4)]
	[JavaThrownExceptions("1;java/io/IOException;")]
	protected internal override void push(Command cmd)
	{
	}

	[JavaFlags(4)]
	[JavaThrownExceptions("1;java/io/IOException;")]
	protected internal override void pop(Command cmd)
	{
		// The whole reply is a single int; nothing further is read.
		m_classID = cmd.readInt();
	}

	[JavaFlags(4)]
	internal override CommandRoute getCommandRoute()
	{
		return m_route;
	}
}
}
