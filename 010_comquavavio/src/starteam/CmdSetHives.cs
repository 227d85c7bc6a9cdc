/*
 * Sends an array of hive descriptions to the server and reads back whether a restart is needed.
 * push hands the whole array to HiveInfo.writeHiveInfoArray, and pop stores the single boolean
 * that getRestartNeeded returns.
 */
using com.ms.vjsharp.cor;
using java.lang;
using System.ComponentModel;

namespace com.quavavio.starteam
{
	
	
	[JavaFlags(32)]
	internal class CmdSetHives : CmdMacroServerCommand
	{
		public CmdSetHives(Server server, HiveInfo[] hiveInfos) : base(server, 0)
		{
			CmdSetHives instance = this;
			instance.initFields();
			this.m_hiveInfos = hiveInfos;
		}

		protected internal override bool isRetrySupported()
		{
			return true;
		}

		/// <summary>
		/// Returns false until pop has read the reply, because initFields clears the flag.
		/// </summary>
		public virtual bool getRestartNeeded()
		{
			return this.m_restart;
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		[JavaFlags(4)]
		protected internal override void push(com.quavavio.starteam.vts.comm.Command cmd)
		{
			HiveInfo.writeHiveInfoArray(cmd, this.m_hiveInfos);
		}

		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void pop(com.quavavio.starteam.vts.comm.Command cmd)
		{
			this.m_restart = cmd.readBoolean();
		}

		[JavaFlags(4)]
		internal override vts.comm.CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private void initFields()
		{
			this.m_hiveInfos = null;
			this.m_restart = false;
			// The route is built per instance after base(server, 0), so it uses whatever route
			// flag the base constructor set.
			this.m_route = new vts.comm.CommandRoute(this.m_commandRouteFlag, 0, 116, "SRVR_COMMAND_SET_HIVES");
		}

		[JavaFlags(18)]
		private vts.comm.CommandRoute m_route;

		private HiveInfo[] m_hiveInfos;

		private bool m_restart;
	}
}
