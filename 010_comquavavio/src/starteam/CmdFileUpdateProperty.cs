/*
 * Updates the properties of an item on the server. push writes the item ID, the parent folder ID,
 * the merged properties, the reason and the snapshot time, and adds sync settings only at revision
 * levels without client-managed status. pop stores the ID the server returns for getItemID and
 * updates the item's snapshot time. At client-managed levels it also reloads the item's values.
 */
using com.quavavio.starteam.vts.comm;
using com.quavavio.util;
namespace com.quavavio.starteam
{
	/// <summary> Class used to update the properties of a file.</summary>
	internal class CmdFileUpdateProperty:CommandMacro
	{
		private Item m_item;
		private Property[] m_unsavedProperties;
		/// <summary> Vault item ID of the file for which to propertyupdate</summary>
		private int m_newVMID;

		/// <summary> Reason text message about why the update occured</summary>
		private string m_reason = "";

		private SyncUpdateType m_syncUpdateType = null;
		private bool m_caseSensitive = false;
		private int m_destID = - 1;

		private TypedResource_Marshaler m_marshaler = null;

		/// <summary> Command route for this command.</summary>
		private static CommandRoute m_route = new CommandRoute(CommandSet.FIL_SET, CommandType.FIL_PROPERTY_UPDATE);

		/// <summary>
		/// InitBlock resets the defaults first, so the arguments given here are the final values.
		/// </summary>
		public CmdFileUpdateProperty(Item item, Property[] unsavedProperties, string reason, SyncUpdateType updateType, bool caseSensitive, int destID, TypedResource_Marshaler marshaler)
		{
			InitBlock();
			m_marshaler = marshaler;
			m_item = item;
			m_unsavedProperties = unsavedProperties;
			m_reason = reason;
			m_caseSensitive = caseSensitive;
			m_destID = destID;
			m_syncUpdateType = updateType;
		}

		public virtual int getItemID()
		{
			return m_newVMID;
		}

		protected internal override bool isRetrySupported()
		{
			return this.isRetrySupportedForEditCommand();
		}

		protected internal override void push(Command cmd)
		{
			Item item = (Item) m_item;
			cmd.writeInt(0);
			cmd.writeInt(item.getItemID());
			// A disembodied item has no parent folder, so -1 is sent in place of a folder ID.
			cmd.writeInt(item.isDisembodied()?- 1:((Item) item.getParentFolder()).getItemID());
			m_marshaler.writeItemProperties((TypedResource) item, m_unsavedProperties, cmd);
			cmd.writeString(m_reason);
			OLEDate date = item.getSnapshotTime();
			cmd.writeTime(date.getDoubleValue());
			cmd.writeInt(1);
			// This must match the reply handling in pop, which uses the same revision-level test.
			if (!SystemRevisionNumbers.isClientManagedStatus(cmd.getRevisionLevel()))
			{
				cmd.writeInt(m_syncUpdateType.getCode());
				cmd.writeBoolean(m_caseSensitive);
				cmd.writeInt(m_destID);
			}
		}

		protected internal override void pop(Command cmd)
		{
			// The returned ID is kept for getItemID, which returns 0 until pop has run.
			m_newVMID = cmd.readInt();
			double value_Renamed = cmd.readTime();
			m_item.setSnapshotTime(new OLEDate(value_Renamed));
			if (SystemRevisionNumbers.isClientManagedStatus(cmd.getRevisionLevel()))
			{
				// Set the new values of the item
				m_marshaler.readItem((TypedResource) m_item, cmd);
			}
		}

		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private void  InitBlock()
		{
			m_reason = "";
			m_syncUpdateType = null;
			m_caseSensitive = false;
			m_destID = - 1;
		}
	}
}
