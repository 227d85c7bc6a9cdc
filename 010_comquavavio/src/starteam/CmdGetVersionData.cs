/*
 * Requests property values for a set of item revisions and writes them back into those same Item
 * objects. push sends the item IDs, then object ID and revision pairs, then the wanted property
 * IDs, and records each item in a table keyed by MultiKey. pop reads the property order the server
 * answers with, then finds each returned record's item by its three IDs and hands it to the
 * marshaler. push must therefore run before pop on the same instance.
 */
using System.ComponentModel;
using java.lang;
using java.util;
using com.ms.vjsharp.lang;
using com.quavavio.util;
using com.quavavio.starteam.vts.comm;
namespace com.quavavio.starteam
{
	internal class CmdGetVersionData : CommandMacro
	{
		/// <summary>
		/// Key made of item ID, object ID and revision number; two keys are equal only when all
		/// three match, which lets the reply's three IDs find the item that push stored.
		/// </summary>
		private class MultiKey
		{
			private int m_vmid;

			private int m_objid;

			private int m_rev;

			private CmdGetVersionData m_outer;

			public MultiKey(CmdGetVersionData outer, int vmid, int objid, int rev)
			{
				m_outer = outer;
				ObjectImpl.getClass(outer);
				initFields();
				m_vmid = vmid;
				m_objid = objid;
				m_rev = rev;
			}

			public override int GetHashCode()
			{
				// For example item 1, object 2, revision 3 gives ((1 times 37 plus 2) times 37)
				// plus 3, which is 1446.
				int hash = 0;
				hash = hash * 37 + m_vmid;
				hash = hash * 37 + m_objid;
				hash = hash * 37 + m_rev;
				return hash;
			}

			public override bool Equals(object other)
			{
				bool result;
				if (other != null && other is MultiKey)
				{
					MultiKey multiKey = (MultiKey)other;
					int equal;
					if (m_vmid != multiKey.m_vmid || m_objid != multiKey.m_objid || m_rev != multiKey.m_rev)
					{
						equal = 0;
					}
					else
					{
						equal = 1;
					}
					result = (equal != 0);
				}
				else
				{
					result = false;
				}
				return result;
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			private void initFields()
			{
				m_vmid = -1;
				m_objid = -1;
				m_rev = -1;
			}

			protected internal new virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		private Vector m_items;

		/// <summary>
		/// Maps Integer property IDs to Property objects; its keys are the IDs requested, and pop
		/// uses it to turn returned IDs back into properties.
		/// </summary>
		private Hashtable m_PIDsToProperties;

		private Hashtable m_IDsToItems;

		private TypedResource_Marshaler m_marshaler;

		private static CommandRoute m_route;

		public CmdGetVersionData(Vector items, Hashtable PIDsToProperties, TypedResource_Marshaler marshaler)
		{
			initFields();
			m_items = items;
			m_PIDsToProperties = PIDsToProperties;
			m_marshaler = marshaler;
		}

		protected internal override bool isRetrySupported()
		{
			return true;
		}

		protected internal override void push(Command cmd)
		{
			int count = m_items.size();
			int[] objectIDs = new int[count];
			int[] revisionNumbers = new int[count];
			cmd.writeInt(count);
			for (int i = 0; i < count; i++)
			{
				Item item = (Item)m_items.elementAt(i);
				PropertyNames propertyNames = item.getPropertyNames();
				cmd.writeInt(item.getItemID());
				objectIDs[i] = ((Integer)item.get(propertyNames.OBJECT_ID)).intValue();
				revisionNumbers[i] = ((Integer)item.get(propertyNames.REVISION_NUMBER)).intValue();
				// Filling the table here is what lets pop find the items; a retried push puts
				// equal keys again, replacing the earlier entries.
				m_IDsToItems.put(new MultiKey(this, item.getItemID(), objectIDs[i], revisionNumbers[i]), item);
			}
			cmd.writeInt(count);
			for (int j = 0; j < count; j++)
			{
				cmd.writeInt(objectIDs[j]);
				cmd.writeInt(revisionNumbers[j]);
			}
			// The keys go out in the table's own enumeration order, which may vary, since pop
			// reads back the order the server uses.
			cmd.writeInt(m_PIDsToProperties.size());
			java.util.Enumeration enumeration = m_PIDsToProperties.keys();
			while (enumeration.hasMoreElements())
			{
				cmd.writeInt(((Integer)enumeration.nextElement()).intValue());
			}
		}

		protected internal override void pop(Command cmd)
		{
			int count = cmd.readInt();
			if (count < 0)
			{
				throw new NegativeArraySizeException();
			}
			Property[] properties = new Property[count];
			// The properties array follows the server's order, and readItemProperties gets that
			// same array for every item.
			for (int i = 0; i < count; i++)
			{
				Integer key = new Integer(cmd.readInt());
				properties[i] = (Property)m_PIDsToProperties.get(key);
			}
			count = cmd.readInt();
			for (int j = 0; j < count; j++)
			{
				int itemID = cmd.readInt();
				int objectID = cmd.readInt();
				int revisionNumber = cmd.readInt();
				Item item = (Item)m_IDsToItems.get(new MultiKey(this, itemID, objectID, revisionNumber));
				if (item == null)
				{
					Assert.internalError("CmdGetVersionData.pop(), item = null");
				}
				m_marshaler.readItemProperties(item, cmd, properties);
			}
		}

		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private void initFields()
		{
			m_IDsToItems = new Hashtable();
		}

		static CmdGetVersionData()
		{
			m_route = new CommandRoute(3, new CommandId(9));
		}
	}
}
