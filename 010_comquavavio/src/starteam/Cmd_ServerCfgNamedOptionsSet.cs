/*
 * Sends a table of named server configuration options to the server; pop reads nothing from the
 * reply. The options table must be non-null before push runs, because push calls size on it first.
 */
using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.quavavio.starteam;
using com.quavavio.starteam.vts.comm;

namespace com.quavavio.starteam
{
	
	
	[JavaFlags(32)]
	internal class Cmd_ServerCfgNamedOptionsSet : CmdMacroServerCommand
	{
		private java.util.Hashtable m_options;
		[JavaFlags(18)]
		private CommandRoute m_route;
		
		public Cmd_ServerCfgNamedOptionsSet(Server server, java.util.Hashtable options) : base(server, 0)
		{
			initFields();
			this.m_options = options;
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
			// The count goes first, then each key followed by its value, in whatever order the
			// Hashtable enumerates them. Every key and value must be a string, or the cast fails.
			cmd.writeInt(this.m_options.size());
			java.util.Enumeration hkeys = this.m_options.keys();
			while (hkeys.hasMoreElements())
			{
				System.String key = (System.String) hkeys.nextElement();
				cmd.writeString(key);
				cmd.writeString((System.String) this.m_options.get(key));
			}
		}
		
		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void pop(Command cmd)
		{
		}
		
		[JavaFlags(4)]
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private void  initFields()
		{
			this.m_options = null;
			this.m_route = new CommandRoute(this.m_commandRouteFlag, 0, 52, "SRVR_CMD_CONFIGURATION_SET");
		}
	}
}
