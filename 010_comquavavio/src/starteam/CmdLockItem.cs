/*
 * Locks or unlocks one item on the server and, for newer replies, collects the lock holders' IDs.
 * push sends the item ID and a status word; pop fills the exclusive ID and the non-exclusive ID
 * list only when the reply's revision level is at least 49.
 */
using System.ComponentModel;
using java.lang;
using com.quavavio.starteam.vts.comm;
namespace com.quavavio.starteam
{
	internal class CmdLockItem : CommandMacro
	{
		private int m_FileID;

		private int m_LockStatus;

		private bool m_break;

		private int m_exclusiveID;

		private int[] m_nonEx;

		private static CommandRoute m_route;

		public CmdLockItem(int fileID, int lockStatus, bool breakLock)
		{
			initFields();
			m_FileID = fileID;
			m_LockStatus = lockStatus;
			m_break = breakLock;
		}

		protected internal override bool isRetrySupported()
		{
			return true;
		}

		public virtual int getExclusiveID()
		{
			return m_exclusiveID;
		}

		public virtual int[] getNonExclusiveIDs()
		{
			return m_nonEx;
		}

		protected internal override void push(Command cmd)
		{
			cmd.writeInt(m_FileID);
			int status = m_LockStatus;
			if (m_break)
			{
				// Breaking the lock is sent as the value 16 ORed into the status, so a status of 1
				// with breakLock true goes out as 17.
				status |= 16;
			}
			cmd.writeInt(status);
		}

		protected internal override void pop(Command cmd)
		{
			if (cmd.getRevisionLevel() >= 49)
			{
				m_exclusiveID = cmd.readInt();
				int count = cmd.readInt();
				if (count < 0)
				{
					throw new NegativeArraySizeException();
				}
				m_nonEx = new int[count];
				for (int i = 0; i < count; i++)
				{
					m_nonEx[i] = cmd.readInt();
				}
			}
		}

		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private void initFields()
		{
			m_FileID = -1;
			m_LockStatus = 0;
			m_break = false;
			// At lower revision levels these defaults stay, so getExclusiveID gives -1 and
			// getNonExclusiveIDs an empty array rather than null.
			m_exclusiveID = -1;
			m_nonEx = new int[0];
		}

		static CmdLockItem()
		{
			m_route = new CommandRoute(3, new CommandId(17));
		}
	}
}
