/*
 * Adds a filter for a component class by sending the filter's public flag and its contents. The ID
 * from the reply is written back into the same Filter_Data object the caller passed in.
 */
using com.quavavio.starteam.vts.comm;
namespace com.quavavio.starteam
{
	internal class CmdFilterAdd : CmdMacroComponentServiceCommand
	{
		private Filter_Data m_filterData;
		private static CommandRoute m_route;
		public CmdFilterAdd(Server server, int componentClassID, Filter_Data filterData) : base(server, null, componentClassID)
		{
			this.m_filterData = filterData;
		}
		protected internal override bool isRetrySupported()
		{
			return base.isRetrySupportedForEditCommand();
		}
		protected internal override void push(Command cmd)
		{
			// The public flag comes before the filter body on the wire.
			cmd.writeBoolean(this.m_filterData.isPublic());
			this.m_filterData.writeGuts(cmd);
		}
		protected internal override void pop(Command cmd)
		{
			int iD = cmd.readInt();
			this.m_filterData.setID(iD);
		}
		internal override CommandRoute getCommandRoute()
		{
			return CmdFilterAdd.m_route;
		}
	}
}
