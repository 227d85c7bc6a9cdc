/*
 * Asks the server whether the given permissions are granted on one item. push sends the item ID
 * and permission value, and pop stores the single boolean answer in the public m_granted field,
 * which callers read after the call.
 */
using System.ComponentModel;
using com.quavavio.starteam.vts.comm;
namespace com.quavavio.starteam
{
	internal class CmdItemAccessTest : CommandMacro
	{
		private int m_itemID;

		private int m_permissions;

		public bool m_granted;

		private static CommandRoute m_route;

		public CmdItemAccessTest(int itemID, int permissions)
		{
			initFields();
			m_itemID = itemID;
			m_permissions = permissions;
		}

		protected internal override bool isRetrySupported()
		{
			return true;
		}

		protected internal override void push(Command cmd)
		{
			cmd.writeInt(m_itemID);
			cmd.writeInt(m_permissions);
		}

		protected internal override void pop(Command cmd)
		{
			m_granted = cmd.readBoolean();
		}

		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private void initFields()
		{
			// Both values start at -1 until the constructor sets them.
			m_itemID = -1;
			m_permissions = -1;
		}

		static CmdItemAccessTest()
		{
			m_route = new CommandRoute(3, new CommandId(15));
		}
	}
}
