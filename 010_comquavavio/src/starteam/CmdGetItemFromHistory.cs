/*
 * Reloads an item's data from the server into the given item. push writes the item ID and then the
 * configuration. pop reads the item's properties with this command's own marshaler, then sets the
 * item's snapshot time from the time that follows them in the reply.
 */
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
using com.quavavio.util;

namespace com.quavavio.starteam
{
	internal class CmdGetItemFromHistory : CommandMacro
	{
		private Item m_item;
		[JavaFlags(0x1a)]
		private static CommandRoute m_route;
		private string[] m_propertyNames;
		private ItemConfig m_config;
		private TypedResource_Marshaler m_marshaler;

		public CmdGetItemFromHistory(Item item, string[] propertyNames, ItemConfig config)
		{
			InitBlock();
			// Each command creates its own marshaler, unlike the any-view command, which uses one
			// supplied by its caller.
			this.m_marshaler = new TypedResource_Marshaler();
			this.m_item = item;
			this.m_propertyNames = propertyNames;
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
			m_marshaler.readItem((TypedResource) m_item, cmd);
			OLEDate snapshotTime = new OLEDate(cmd.readTime());
			m_item.setSnapshotTime(snapshotTime);
		}

		[JavaFlags(0x4)]
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[JavaFlags(0x8002), EditorBrowsableAttribute(EditorBrowsableState.Never)]
		private void InitBlock()
		{
			this.m_propertyNames = null;
		}
	}
}
