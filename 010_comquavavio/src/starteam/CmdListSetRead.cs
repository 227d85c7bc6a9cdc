/*
 * Marks one or more items as read or unread on the server. The request carries an integer array of
 * item IDs and the flag; the reply carries nothing, so pop reads no data.
 */
using System.ComponentModel;
using com.quavavio.starteam.vts.comm;
namespace com.quavavio.starteam
{
	internal class CmdListSetRead : CommandMacro
	{
		private int[] m_itemIDs;

		private bool m_bSetAsRead;

		private static CommandRoute m_route;

		public CmdListSetRead(int itemID, bool bSetAsRead)
		{
			initFields();
			// The single-ID constructor wraps the ID in a one-element array, so both constructors
			// produce the same request shape.
			int[] itemIDs = new int[1];
			itemIDs[0] = itemID;
			m_itemIDs = itemIDs;
			m_bSetAsRead = bSetAsRead;
		}

		public CmdListSetRead(int[] itemIDs, bool bSetAsRead)
		{
			initFields();
			m_itemIDs = itemIDs;
			m_bSetAsRead = bSetAsRead;
		}

		protected internal override bool isRetrySupported()
		{
			return true;
		}

		protected internal override void push(Command cmd)
		{
			cmd.writeIntArray(m_itemIDs);
			cmd.writeBoolean(m_bSetAsRead);
		}

		protected internal override void pop(Command cmd)
		{
		}

		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private void initFields()
		{
			m_bSetAsRead = false;
		}

		static CmdListSetRead()
		{
			m_route = new CommandRoute(3, new CommandId(40));
		}
	}
}
