/*
 * Fetches named server configuration options. push sends the requested key array, and pop rebuilds
 * the reply into a Hashtable that getOptions returns. getOptions gives null until pop has run.
 */
using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.quavavio.starteam;
using com.quavavio.starteam.vts.comm;

namespace com.quavavio.starteam
{
	
	
	[JavaFlags(32)]
	internal class Cmd_ServerCfgNamedOptionsGet : CmdMacroServerCommand
	{
		private System.String[] m_keys;
		private java.util.Hashtable m_options;
		[JavaFlags(18)]
		private CommandRoute m_route;
		
		public Cmd_ServerCfgNamedOptionsGet(Server server, System.String[] keys) : base(server, 0)
		{
			initFields();
			// A null key list becomes an empty array, so push always has an array to write.
			if (keys == null)
			{
				this.m_keys = new System.String[0];
			}
			else
			{
				this.m_keys = keys;
			}
		}
		
		[JavaFlags(4)]
		protected internal override bool isRetrySupported()
		{
			return true;
		}
		
		public virtual java.util.Hashtable getOptions()
		{
			return this.m_options;
		}
		
		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void push(Command cmd)
		{
			cmd.writeStringArray(this.m_keys);
		}
		
		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void pop(Command cmd)
		{
			// The reply is a count followed by that many key and value strings. With a count of 2
			// it reads key, value, key, value, and a repeated key keeps the last value read.
			int optionCount = cmd.readInt();
			this.m_options = new java.util.Hashtable();
			System.String aKey = null;
			System.String aValue = null;
			for (int i = 0; i < optionCount; (i)++)
			{
				aKey = cmd.readString();
				aValue = cmd.readString();
				this.m_options.put(aKey, aValue);
			}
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
			this.m_keys = null;
			this.m_options = null;
			this.m_route = new CommandRoute(this.m_commandRouteFlag, 0, com.quavavio.starteam.vts.commands.ServerCommands.SRVR_CMD_CONFIGURATION_GET, "SRVR_CMD_CONFIGURATION_GET");
		}
	}
}
