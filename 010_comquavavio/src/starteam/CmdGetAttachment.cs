using com.quavavio.starteam.vts.comm;
namespace com.quavavio.starteam
{
	internal class CmdGetAttachment:CommandMacro
	{
		/// <summary> Stream passed during construction</summary>
		private java.io.OutputStream m_out;

		/// <summary> Attachment ID</summary>
		private int m_id;

		/// <summary> Command route for this command.</summary>
		private static CommandRoute m_route = new CommandRoute(CommandSet.ATT_SET, CommandType.ATT_GET);

		/// <summary> Indicator if isRetrySupported should give the 'all good' answer.</summary>
		private bool m_bCanRetry = true;

		public CmdGetAttachment(int id, java.io.OutputStream out_Renamed)
		{
			InitBlock();
			m_out = out_Renamed;
			m_id = id;
		}

		/// <summary>
		/// Retry is allowed only until the reply starts streaming, since bytes already written to
		/// the output cannot be taken back.
		/// </summary>
		protected internal override bool isRetrySupported()
		{
			return m_bCanRetry;
		}

		protected internal override void push(Command cmd)
		{
			cmd.writeInt(m_id);
		}

		protected internal override void pop(Command cmd)
		{
			// Cleared before reading so a failure mid-stream is not retried into the same output.
			m_bCanRetry = false;
			cmd.readStream(m_out);
			// Flushed so all received bytes reach the caller's stream before the command ends.
			m_out.flush();
		}

		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private void  InitBlock()
		{
			m_out = null;
			m_bCanRetry = true;
		}
	}
}
