/*
 * Sends a changed filter's contents for a component class and stores the ID from the reply back
 * into the caller's Filter_Data. Unlike the add command, it sends no public flag, and the request
 * is always marked retryable.
 */
using com.quavavio.starteam.vts.comm;
namespace com.quavavio.starteam
{
	internal class CmdFilterModify : CmdMacroComponentServiceCommand
	{
		private Filter_Data m_filterData;
		private static CommandRoute m_route;
		public CmdFilterModify(Server server, int componentClassID, Filter_Data filterData) : base(server, null, componentClassID)
		{
			this.m_filterData = filterData;
		}
		protected internal override bool isRetrySupported()
		{
			return true;
		}
		protected internal override void push(Command cmd)
		{
			this.m_filterData.writeGuts(cmd);
		}
		protected internal override void pop(Command cmd)
		{
			int iD = cmd.readInt();
			this.m_filterData.setID(iD);
		}
		internal override CommandRoute getCommandRoute()
		{
			return CmdFilterModify.m_route;
		}
	}
}
