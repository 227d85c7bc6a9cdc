/*
 * Sends an item's unsaved properties to the server and applies the reply back onto that item. push
 * writes a leading 0, the item ID, the parent folder ID (or -1), the properties through the
 * marshaler, the reason, the snapshot time and a trailing 1. pop reads the ID the server returned
 * and gives it to the item only if the item is new. It then reads a new time, reads the item's
 * data back when the revision level has client-managed status, and stores the time as the item's
 * snapshot time.
 */
namespace com.quavavio.starteam
{
	[com.ms.vjsharp.cor.JavaFlags(32)]
	internal partial class CmdPutItemData : com.quavavio.starteam.vts.comm.CommandMacro
	{
		private Item m_item;
		private Property[] m_unsavedProperties;
		/// <summary>
		/// ID read from the reply; it stays 0 until pop runs, and getItemID returns it whether or
		/// not the item was new.
		/// </summary>
		private int m_newVMID;

		private string m_reason;

		private TypedResource_Marshaler m_marshaler;

		[com.ms.vjsharp.cor.JavaFlags(26)]
		private static com.quavavio.starteam.vts.comm.CommandRoute m_route;

		public CmdPutItemData(Item item, Property[] unsavedProperties, string reason, TypedResource_Marshaler marshaler) 
		{
			// initFields sets the reason to an empty string, but the constructor argument then
			// replaces it, so a null reason stays null.
			initFields();
			m_item = item;
			m_unsavedProperties = unsavedProperties;
			m_reason = reason;
			m_marshaler = marshaler;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		protected internal override bool isRetrySupported()
		{
			return isRetrySupportedForEditCommand();
		}

		public virtual int getItemID()
		{
			return m_newVMID;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void  push(com.quavavio.starteam.vts.comm.Command cmd)
		{
			cmd.writeInt(0);
			cmd.writeInt(m_item.getItemID());
			// A disembodied item writes -1 as the parent ID, and getParentFolder is not called.
			if (m_item.isDisembodied())
			{
				cmd.writeInt(- 1);
			}
			else
			{
				cmd.writeInt(((Item) m_item.getParentFolder()).getItemID());
			}
			
			// The marshaler writes the unsaved properties in the middle of the request, so the
			// order of the writes around it must not change.
			m_marshaler.writeItemProperties((TypedResource) m_item, m_unsavedProperties, cmd);
			
			cmd.writeString(m_reason);
			var time = m_item.getSnapshotTime();
			cmd.writeTime(time.getDoubleValue());
			cmd.writeInt(1);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void  pop(com.quavavio.starteam.vts.comm.Command cmd)
		{
			m_newVMID = cmd.readInt();
			// Only a new item adopts the returned ID; an existing item keeps its own ID.
			if (m_item.isNew())
			{
				m_item.setItemID(m_newVMID);
			}
			
			// The reply's fields come in order, so the time is read before the optional item data,
			// but it is applied last.
			double newTime = cmd.readTime();
			
			// At revision levels with client-managed status, the reply also carries the item's
			// data, and the marshaler reads it into the item.
			if (com.quavavio.starteam.vts.comm.SystemRevisionNumbers.isClientManagedStatus(cmd.getRevisionLevel()))
			{
				m_marshaler.readItem((TypedResource) m_item, cmd);
			}
			
			m_item.setSnapshotTime(new com.quavavio.util.OLEDate(newTime));
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		internal override com.quavavio.starteam.vts.comm.CommandRoute getCommandRoute()
		{
			return m_route;
		}
		
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32770)]
		private void  initFields()
		{
			m_reason = "";
		}
	}
}
