/*
 * Asks the server for a class ID tied to the component class given to the base, with no View. push
 * writes nothing, and pop reads a single int into the public m_classID field, which holds -1 until
 * a reply is read.
 */
using System.ComponentModel;
using com.quavavio.starteam.vts.comm;
using com.ms.vjsharp.cor;

namespace com.quavavio.starteam
{
	/// <summary>
/// Summary description for CmdGetFilterClassID.
/// </summary>
[JavaFlags(32)]
internal class CmdGetFilterClassID : CmdMacroComponentServiceCommand
{
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private void initFields()
		{
			m_classID = -1;
		}

	[JavaFlags(26)]
	private static CommandRoute m_route;
	public int m_classID;
	public CmdGetFilterClassID(Server server, int componentClassID) : base(server, (View)null, componentClassID)
	{
		initFields();
	}

	[JavaFlags(4)]
	protected internal override bool isRetrySupported()
	{
		return true;
	}

	/// <summary>
	/// Writes nothing: the only input, componentClassID, is handed to the base constructor instead.
	/// </summary>
	[JavaThrownExceptions("1;java/io/IOException;")]
	[JavaFlags(4)]
	protected internal override void push(Command cmd)
	{
	}

	[JavaFlags(4)]
	[JavaThrownExceptions("1;java/io/IOException;")]
	protected internal override void pop(Command cmd)
	{
		m_classID = cmd.readInt();
	}

	[JavaFlags(4)]
	internal override CommandRoute getCommandRoute()
	{
		return m_route;
	}
}
}
