/*
 * Deletes a filter for a component class by sending only the ID held in its Filter_Data, so that
 * object must already carry an ID, for example one set by an add or read from a list. Retry
 * follows the base class's rule for edit commands.
 */
using com.quavavio.starteam.vts.comm;
namespace com.quavavio.starteam
{
	internal class CmdFilterDelete : CmdMacroComponentServiceCommand
	{
		private Filter_Data m_filterData;
		private static CommandRoute m_route;
		public CmdFilterDelete(Server server, int componentClassID, Filter_Data filterData) : base(server, null, componentClassID)
		{
			this.m_filterData = filterData;
		}
		protected internal override bool isRetrySupported()
		{
			return base.isRetrySupportedForEditCommand();
		}
		protected internal override void push(Command cmd)
		{
			cmd.writeInt(this.m_filterData.getID());
		}
		protected internal override void pop(Command cmd)
		{
		}
		internal override CommandRoute getCommandRoute()
		{
			return CmdFilterDelete.m_route;
		}
	}
}
