/*
 * Deletes one task dependency by sending only its ID. No reply fields are read.
 */
using com.quavavio.starteam.vts.comm;

namespace com.quavavio.starteam
{
	internal class CmdDeleteTaskDependency : CommandMacro
	{
		private int m_ID;
		private static CommandRoute m_route;
		
		public CmdDeleteTaskDependency(int id)
		{
			m_ID = id;
		}
		
		override internal protected bool isRetrySupported()
		{
			return isRetrySupportedForEditCommand();
		}
		
		override internal protected void  push(Command cmd)
		{
			// The ID is the whole payload.
			cmd.writeInt(m_ID);
		}
		
		override internal protected void  pop(Command cmd)
		{
		}
		
		override internal CommandRoute getCommandRoute()
		{
			return m_route;
		}
	}
}
