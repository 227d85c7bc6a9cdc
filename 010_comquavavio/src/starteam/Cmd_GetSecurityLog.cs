/*
 * Requests the server's security log entries for one event type and hands the reply stream to
 * SecurityLog.readSecurityEntries. Each instance builds its own route in initFields, which the
 * constructor calls before it stores the event type.
 */
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.quavavio.starteam;
using com.quavavio.starteam.vts.comm;

namespace com.quavavio.starteam
{
	
	
	[JavaFlags(32)]
	internal class Cmd_GetSecurityLog : CmdMacroServerCommand
	{
		private int m_secEventType;
		[JavaFlags(18)]
		private CommandRoute m_route;
		
		public Cmd_GetSecurityLog(Server server, int secEventType) : base(server, 0)
		{
			initFields();
			this.m_secEventType = secEventType;
		}
		
		protected internal override bool isRetrySupported()
		{
			return true;
		}
		
		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void push(Command cmd)
		{
			cmd.writeInt(this.m_secEventType);
		}
		
		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void pop(Command cmd)
		{
			SecurityLog.readSecurityEntries(cmd);
		}
		
		[JavaFlags(4)]
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private void initFields()
		{
			this.m_secEventType = - 1;
			// The route uses m_commandRouteFlag from the base class, so initFields has to run
			// after the base constructor, as it does here.
			this.m_route = new CommandRoute(this.m_commandRouteFlag, 0, 2039, "SRVR_CMD_GET_SECURITY_LOG");
		}
	}
}
