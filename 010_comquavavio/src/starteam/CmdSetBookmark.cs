/*
 * Sends a request that sets or clears a flag on one or more items, and pop reads nothing from the
 * reply. Both constructors end up with an item-ID array; the single-ID constructor wraps its
 * argument in a one-element array.
 */
using com.ms.vjsharp.cor;
using java.lang;
using System.ComponentModel;

namespace com.quavavio.starteam
{
	[JavaFlags(32)]
	internal class CmdSetBookmark : com.quavavio.starteam.vts.comm.CommandMacro
	{
		public CmdSetBookmark(int itemID, bool flagged)
		{
			CmdSetBookmark instance = this;
			instance.initFields();
			int[] arrayLocal = new int[1];
			arrayLocal[0] = itemID;
			this.m_itemIDs = arrayLocal;
			this.m_flagged = flagged;
		}

		public CmdSetBookmark(int[] itemIDs, bool flagged)
		{
			CmdSetBookmark instance = this;
			instance.initFields();
			this.m_itemIDs = itemIDs;
			this.m_flagged = flagged;
		}

		[JavaFlags(4)]
		protected internal override bool isRetrySupported()
		{
			return true;
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		[JavaFlags(4)]
		protected internal override void push(com.quavavio.starteam.vts.comm.Command cmd)
		{
			// The count comes before the IDs so the reader knows how many follow; IDs {5, 9} with
			// flag true are written as 2, 5, 9, true. A null array throws here when Length is
			// read.
			cmd.writeInt(this.m_itemIDs.Length);
			for (int i = 0; i < this.m_itemIDs.Length; i++)
			{
				cmd.writeInt(this.m_itemIDs[i]);
			}
			cmd.writeBoolean(this.m_flagged);
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		[JavaFlags(4)]
		protected internal override void pop(com.quavavio.starteam.vts.comm.Command cmd)
		{
		}

		[JavaFlags(4)]
		internal override vts.comm.CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private void initFields()
		{
			this.m_flagged = false;
		}

		private int[] m_itemIDs;

		private bool m_flagged;

		[JavaFlags(26)]
		private static vts.comm.CommandRoute m_route;
	}
}
