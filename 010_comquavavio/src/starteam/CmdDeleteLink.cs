/*
 * Deletes a link by its ID. From revision level 47 it also sends the item IDs at both ends of the
 * link.
 */
using com.quavavio.starteam.vts.comm;

namespace com.quavavio.starteam
{
	internal class CmdDeleteLink : CommandMacro
	{
		private Link m_Link;
		private static CommandRoute m_route;
		
		public CmdDeleteLink(Link link)
		{
			m_Link = link;
		}
		
		override internal protected bool isRetrySupported()
		{
			return isRetrySupportedForEditCommand();
		}
		
		override internal protected void  push(Command cmd)
		{
			cmd.writeInt(m_Link.getID());
			
			// At level 46 only the link ID is sent. At level 47 or above, the parent's item ID and
			// then the child's item ID follow it.
			if (cmd.getRevisionLevel() >= 47)
			{
				cmd.writeInt(m_Link.getParentEndpoint().getItemID());
				cmd.writeInt(m_Link.getChildEndpoint().getItemID());
			}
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
