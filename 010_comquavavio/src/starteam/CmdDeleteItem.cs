/*
 * Deletes one item by sending only its ID. No reply fields are read.
 */
using com.quavavio.starteam.vts.comm;

namespace com.quavavio.starteam
{
	internal class CmdDeleteItem : CommandMacro
	{
		private int m_itemid;
		private static CommandRoute m_route;
		
		public CmdDeleteItem(int itemID)
		{
			m_itemid = itemID;
		}
		
		override internal protected bool isRetrySupported()
		{
			return isRetrySupportedForEditCommand();
		}
		
		override internal protected void  push(Command cmd)
		{
			// The item ID is the whole payload.
			cmd.writeInt(m_itemid);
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
