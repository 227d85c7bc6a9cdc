/*
 * Asks the server to take ownership of one object of a given component class in a view. The reply
 * body is empty, and the request may be retried.
 */
using com.quavavio.starteam.vts.comm;
namespace com.quavavio.starteam
{
	internal class CmdAcquireObjectOwnership : CmdMacroProjectSpecificCommand
	{
		private int m_nObjectID;
		private int m_nClassID;
		private static CommandRoute m_route;
		public CmdAcquireObjectOwnership(Server server, View view, int componentClassID, int nObjectID) : base(server, view)
		{
			this.m_nObjectID = nObjectID;
			this.m_nClassID = componentClassID;
		}
		protected internal override bool isRetrySupported()
		{
			return true;
		}
		protected internal override void push(Command cmd)
		{
			// The object ID is written before the class ID, which is the reverse of the
			// constructor's parameter order. Keep this wire sequence if the signature changes.
			cmd.writeInt(this.m_nObjectID);
			cmd.writeInt(this.m_nClassID);
		}
		protected internal override void pop(Command cmd)
		{
		}
		internal override CommandRoute getCommandRoute()
		{
			return CmdAcquireObjectOwnership.m_route;
		}
	}
}
