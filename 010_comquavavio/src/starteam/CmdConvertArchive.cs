/*
 * Asks the server to convert the stored archive of one file item. It sends the item ID, a delta
 * flag and a compression value, and expects no reply data.
 */
using com.quavavio.starteam.vts.comm;

namespace com.quavavio.starteam
{
	internal class CmdConvertArchive : CommandMacro
	{
		private Item m_fileItem;
		/// <summary>
		/// Defaults to true, but the constructor always overwrites it.
		/// </summary>
		private bool m_delta = true;
		private int m_compression = 0;
		private static CommandRoute m_route;
		
		public CmdConvertArchive(Item fileItem, bool delta, int compression)
		{
			m_fileItem = fileItem;
			m_delta = delta;
			m_compression = compression;
		}
		
		/// <summary>
		/// Retry follows the shared rule that the base class applies to edit commands.
		/// </summary>
		override internal protected bool isRetrySupported()
		{
			return isRetrySupportedForEditCommand();
		}
		
		override internal protected void  push(Command cmd)
		{
			cmd.writeInt(m_fileItem.getItemID());
			cmd.writeBoolean(m_delta);
			cmd.writeInt(m_compression);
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
