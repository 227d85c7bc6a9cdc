/*
 * Asks the server, within a given view, to take ownership of one item by sending only its ID. The
 * reply carries no data, and the request is marked as retryable.
 */
using com.quavavio.starteam.vts.comm;
namespace com.quavavio.starteam
{
	internal class CmdAcquireItemOwnership : CmdMacroProjectSpecificCommand
	{
		private int m_nItemID;
		private static CommandRoute m_route;
		public CmdAcquireItemOwnership(Server server, View view, int nItemID) : base(server, view)
		{
			this.m_nItemID = nItemID;
		}
		protected internal override bool isRetrySupported()
		{
			return true;
		}
		protected internal override void push(Command cmd)
		{
			cmd.writeInt(this.m_nItemID);
		}
		protected internal override void pop(Command cmd)
		{
		}
		internal override CommandRoute getCommandRoute()
		{
			return CmdAcquireItemOwnership.m_route;
		}
	}
}
