/*
 * Fetches all references for one item revision. push sends the item ID, object ID and revision.
 * pop reads a count of references, each itself a count-prefixed list of property ID and variant
 * pairs stored in a new ItemReference of the requested type. getReferences returns the resulting
 * Vector, which is null before pop and empty when the count is zero.
 */
using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
using java.util;


namespace com.quavavio.starteam
{
	internal class CmdGetItemReferences : CommandMacro
	{
		private Type m_type;
		[JavaFlags(0x1a)]
		private static CommandRoute m_route;
		private int m_itemID;
		private int m_objectID;
		private int m_revision;
		private Vector m_refs;

		[JavaFlags(0)]
		internal CmdGetItemReferences(Type referenceType, int itemID, int objectID, int rev)
		{
			InitBlock();
			m_itemID = itemID;
			m_objectID = objectID;
			m_revision = rev;
			m_type = referenceType;
		}

		[JavaFlags(0x4)]
		protected internal override bool isRetrySupported()
		{
			return true;
		}

		[JavaFlags(0)]
		internal virtual Vector getReferences()
		{
			return m_refs;
		}

		[JavaFlags(0x4)]
		protected internal override void push(Command cmd)
		{
			cmd.writeInt(m_itemID);
			cmd.writeInt(m_objectID);
			cmd.writeInt(m_revision);
		}

		[JavaFlags(0x4)]
		protected internal override void pop(Command cmd)
		{
			// Rebuilt on each pop, so a later reply never appends to an earlier list.
			m_refs = new Vector();
			int count = cmd.readInt();

			for (int i = 0; i < count; i++)
			{
				ItemReference reference = new ItemReference(m_type);
				// The layout is nested: an outer count of 2 with inner counts 3 and 1 reads three
				// pairs into the first reference and one into the second.
				int propertyCount = cmd.readInt();

				for (int j = 0; j < propertyCount; j++)
				{
					int propertyID = cmd.readInt();
					Variant value = Variant.read(cmd);
					((SimpleTypedResource) reference).putByPropertyID(propertyID, value.getData());
				}
				m_refs.addElement((object) reference);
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
			this.m_refs = null;
		}
	}
}
