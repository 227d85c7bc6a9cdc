/*
 * Sends an item-behavior setting for one item, built either from a branch-on-change flag or from a
 * view configuration. Each constructor wraps the item ID in an ItemBehavior and sets only one of
 * the two. push leaves the whole payload to ItemBehavior.writeGuts, and pop reads nothing.
 */
using com.ms.vjsharp.cor;
using java.lang;
using System.ComponentModel;

namespace com.quavavio.starteam
{
	
	
	[JavaFlags(32)]
	internal class CmdSetItemBehavior : com.quavavio.starteam.vts.comm.CommandMacro
	{
		public CmdSetItemBehavior(int nItemID, bool bBranchOnChange)
		{
			CmdSetItemBehavior instance = this;
			instance.initFields();
			// Only the branch-on-change setting is applied here; the configuration stays at
			// whatever ItemBehavior's own constructor gives it.
			this.m_ItemBehavior = new ItemBehavior(nItemID);
			this.m_ItemBehavior.setBranchOnChange(bBranchOnChange);
		}

		public CmdSetItemBehavior(int nItemID, ViewConfiguration viewConfig)
		{
			CmdSetItemBehavior instance = this;
			instance.initFields();
			this.m_ItemBehavior = new ItemBehavior(nItemID);
			this.m_ItemBehavior.setConfig(viewConfig);
		}

		[JavaFlags(4)]
		protected internal override bool isRetrySupported()
		{
			return true;
		}

		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void push(com.quavavio.starteam.vts.comm.Command cmd)
		{
			this.m_ItemBehavior.writeGuts(cmd);
		}

		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void pop(com.quavavio.starteam.vts.comm.Command cmd)
		{
		}

		[JavaFlags(4)]
		internal override vts.comm.CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private void initFields()
		{
			this.m_ItemBehavior = null;
		}

		private ItemBehavior m_ItemBehavior;

		[JavaFlags(26)]
		private static vts.comm.CommandRoute m_route;
	}
}
