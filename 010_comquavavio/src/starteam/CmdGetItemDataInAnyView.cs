/*
 * Refreshes an existing item from the server and writes the result into that same item rather than
 * returning a new one. push sends the item ID followed by the item configuration. pop reads the
 * reply through the caller-supplied marshaler, then reads a time and sets it as the item's
 * snapshot time. The caller owns both the item and the marshaler.
 */
using System.Collections;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
using com.quavavio.util;


namespace com.quavavio.starteam
{
	internal class CmdGetItemDataInAnyView : CommandMacro
	{
		private Item m_item;
		[JavaFlags(0x1a)]
		private static CommandRoute m_route;
		private ItemConfig m_config;
		private java.util.Hashtable m_PIDsToProperties;
		private TypedResource_Marshaler m_marshaler;
		/// <summary>
		/// Holds the snapshot time read in pop, and stays null until a reply has been processed.
		/// </summary>
		private OLEDate m_updateTime;

		public CmdGetItemDataInAnyView(Item item, java.util.Hashtable PIDsToProperties, ItemConfig config,
			TypedResource_Marshaler marshaler)
		{
			InitBlock();
			m_marshaler = marshaler;
			this.m_item = item;
			this.m_PIDsToProperties = PIDsToProperties;
			this.m_config = config;
		}

		[JavaFlags(0x4)]
		protected internal override bool isRetrySupported()
		{
			return true;
		}

		[JavaFlags(0x4)]
		protected internal override void push(Command cmd)
		{
			cmd.writeInt(m_item.getItemID());
			m_config.writeGuts(cmd);
		}

		[JavaFlags(0x4)]
		protected internal override void pop(Command cmd)
		{
			// The reply carries the item's data first and the time after it, so these two reads
			// must stay in this order.
			m_marshaler.readItem((TypedResource) m_item, cmd);
			this.m_updateTime = new OLEDate(cmd.readTime());
			m_item.setSnapshotTime(this.m_updateTime);
		}

		[JavaFlags(0x4)]
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8002)]
		private void InitBlock()
		{
			this.m_updateTime = null;
		}
	}
}
