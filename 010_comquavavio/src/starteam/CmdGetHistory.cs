/*
 * Fetches the revision history of an item as of a given time. push sends the item ID and the time.
 * pop reads a count and then that many revisions, which getHistory returns.
 */
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
namespace com.quavavio.starteam
{
	internal class CmdGetHistory:CommandMacro
	{
		/// <summary> File History</summary>
		private vts.pickle.ItemRevision[] m_History;

		/// <summary> Item associated with this history</summary>
		private int m_ItemID;

		private double m_time;

		/// <summary> Command route for this command.</summary>
		private static CommandRoute m_route = new CommandRoute(CommandSet.FIL_SET, CommandType.FIL_GET_HISTORY);
		
		/// <summary>
		/// Returns null until pop has run.
		/// </summary>
		public virtual vts.pickle.ItemRevision[] getHistory()
		{
			return m_History;
		}

		/// <summary>
		/// InitBlock sets -1 and 0.0 defaults, and the arguments replace them.
		/// </summary>
		public CmdGetHistory(int item, double asOfTime)
		{
			InitBlock();
			m_ItemID = item;
			m_time = asOfTime;
		}

		protected internal override bool isRetrySupported()
		{
			return true;
		}

		protected internal override void push(Command cmd)
		{
			cmd.writeInt(m_ItemID);
			cmd.writeTime(m_time);
		}

		protected internal override void pop(Command cmd)
		{
			int count = cmd.readInt();
			int i_ItemRevision;
			int itemRevCount = count;
			// A negative count throws NegativeArraySizeException, and a count of 0 gives an empty
			// array.
			if (itemRevCount >= 0)
			{
				m_History = new vts.pickle.ItemRevision[itemRevCount];
			}
			else
			{
				throw new java.lang.NegativeArraySizeException();
			}
			for (i_ItemRevision = 0; i_ItemRevision < count; i_ItemRevision++)
			{
				m_History[i_ItemRevision] = vts.pickle.ItemRevision.read(cmd);
			}
		}

		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private void  InitBlock()
		{
			m_History = null;
			m_ItemID = - 1;
			m_time = .0;
		}
	}
}
