/*
 * Fetches the filters of a component class, with the flag sent choosing public or non-public ones.
 * It builds one Filter_Data for each entry in the reply.
 */
using com.quavavio.starteam.vts.comm;
namespace com.quavavio.starteam
{
	internal class CmdFilterGetList : CmdMacroComponentServiceCommand
	{
		private Filter_Data[] m_filterDatas;
		private static CommandRoute m_route;
		private bool m_public;
		public CmdFilterGetList(Server server, int componentClassID, bool pub) : base(server, null, componentClassID)
		{
			this.m_public = pub;
		}
		protected internal override bool isRetrySupported()
		{
			return true;
		}
		/// <summary>
		/// Returns null until pop has run. After that it returns an array sized by the reply's
		/// count, which is empty when the count is zero.
		/// </summary>
		internal virtual Filter_Data[] getFilterDatas()
		{
			return this.m_filterDatas;
		}
		protected internal override void push(Command cmd)
		{
			cmd.writeBoolean(this.m_public);
			// A fixed time of 0.0 follows the flag on every request.
			cmd.writeTime(0.0);
		}
		protected internal override void pop(Command cmd)
		{
			int count = cmd.readInt();
			this.m_filterDatas = new Filter_Data[count];
			for (int i = 0; i < count; i++)
			{
				this.m_filterDatas[i] = Filter_Data.readFilter(cmd);
			}
		}
		internal override CommandRoute getCommandRoute()
		{
			return CmdFilterGetList.m_route;
		}
	}
}
