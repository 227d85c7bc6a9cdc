/*
 * Fetches the reference to one item in a given view configuration. push sends the item ID and the
 * configuration. pop builds a new ItemReference of the requested type and fills it from a
 * count-prefixed list of property ID and variant pairs. getItemReference returns null until pop
 * has run.
 */
using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;


namespace com.quavavio.starteam
{
	internal class CmdGetItemReference : CommandMacro
	{
		private ItemReference m_itemReference;
		private Type m_type;
		[JavaFlags(0x1a)]
		private static CommandRoute m_route;
		private int m_itemID;
		private ViewConfiguration m_config;

		[JavaFlags(0)]
		internal CmdGetItemReference(Type type, int itemID, ViewConfiguration config)
		{
			InitBlock();
			this.m_itemID = itemID;
			this.m_config = config;
			this.m_type = type;
		}

		[JavaFlags(0x4)]
		protected internal override bool isRetrySupported()
		{
			return true;
		}

		[JavaFlags(0)]
		internal virtual ItemReference getItemReference()
		{
			return this.m_itemReference;
		}

		[JavaFlags(0x4)]
		protected internal override void push(Command cmd)
		{
			cmd.writeInt(this.m_itemID);
			this.m_config.writeGuts(cmd);
		}

		[JavaFlags(0x4)]
		protected internal override void pop(Command cmd)
		{
			// A new reference is built on each pop, so results from an earlier reply are replaced,
			// never merged.
			this.m_itemReference = new ItemReference(this.m_type);
			int count = cmd.readInt();

			for (int i = 0; i < count; i++)
			{
				// Each entry is an int property ID followed by a variant, and only the variant's
				// data is stored under that ID; for example, a count of 2 reads two such pairs in
				// turn.
				int propertyID = cmd.readInt();
				Variant value = Variant.read(cmd);
				((SimpleTypedResource) this.m_itemReference).putByPropertyID(propertyID, value.getData());
			}
		}

		[JavaFlags(0x4)]
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8002)]
		private void InitBlock()
		{
			this.m_config = null;
			this.m_type = null;
			this.m_itemReference = null;
		}
	}
}
