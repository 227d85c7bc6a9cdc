/*
 * Asks the server for the query list of one component class, with a flag that picks public queries
 * or the other set. The reply is a count followed by that many QueryInfo_Data records, which pop
 * reads into an array. getResult exposes the array.
 */
namespace com.quavavio.starteam
{
	[com.ms.vjsharp.cor.JavaFlags(32)]
	internal partial class CmdQueryGetList : CmdMacroComponentServiceCommand
	{
		/// <summary>
		/// Null until pop runs; a reply count of 0 gives an empty array, not null.
		/// </summary>
		private QueryInfo_Data[] m_result;
		private bool m_public;

		[com.ms.vjsharp.cor.JavaFlags(26)]
		private static com.quavavio.starteam.vts.comm.CommandRoute m_route;

		public virtual QueryInfo_Data[] getResult()
		{
			return m_result;
		}

		public CmdQueryGetList(Server server, int componentClassID, bool pub) : base(server, null, componentClassID)
		{
			initFields();
			m_public = pub;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		protected internal override bool isRetrySupported()
		{
			// Retry is always allowed here, unlike the edit commands, which defer to
			// isRetrySupportedForEditCommand.
			return true;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void  push(com.quavavio.starteam.vts.comm.Command cmd)
		{
			cmd.writeBoolean(m_public);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void  pop(com.quavavio.starteam.vts.comm.Command cmd)
		{
			// The count comes first and sizes the array; each record is then read in turn, in
			// reply order.
			var length = cmd.readInt();
			this.m_result = new QueryInfo_Data[length];
			for (int i = 0; i < length; i++)
			{
				m_result[i] = QueryInfo_Data.read(cmd);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		internal override com.quavavio.starteam.vts.comm.CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32770)]
		private void  initFields()
		{
			this.m_result = null;
		}
	}
}
