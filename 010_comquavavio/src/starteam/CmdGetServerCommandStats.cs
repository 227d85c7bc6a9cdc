/*
 * Copies the server's command statistics into an output stream supplied by the caller. push sends
 * nothing, and pop streams the reply into that stream. Retry is allowed only until pop starts.
 */
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.quavavio.starteam.vts.comm;


namespace com.quavavio.starteam
{
	internal class CmdGetServerCommandStats : CommandMacro
	{
		[JavaFlags(0x1a)]
		private static CommandRoute m_route;
		private java.io.OutputStream m_out;
		private bool m_bCanRetry;

		public CmdGetServerCommandStats(java.io.OutputStream @out)
		{
			InitBlock();
			m_out = @out;
		}

		[JavaFlags(0x4)]
		protected internal override bool isRetrySupported()
		{
			return this.m_bCanRetry;
		}

		[JavaFlags(0x4)]
		protected internal override void push(Command aCmd)
		{
		}

		[JavaFlags(0x4)]
		protected internal override void pop(Command aCmd)
		{
			// Retry is switched off before any bytes are read, because once data has gone to the
			// output stream, a repeat would write it a second time.
			this.m_bCanRetry = false;
			aCmd.readStream(this.m_out);
		}

		[JavaFlags(0x4)]
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8002)]
		private void InitBlock()
		{
			this.m_bCanRetry = true;
		}
	}
}
