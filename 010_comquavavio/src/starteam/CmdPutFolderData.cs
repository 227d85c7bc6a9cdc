/*
 * Saves changed properties of an item. push writes the item ID and its view ID, then has the
 * TypedResource_Marshaler write the item with the given unsaved properties. Nothing is read back,
 * and retry follows the edit-command rule.
 */
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
using com.quavavio.util;

namespace com.quavavio.starteam
{
	/// <summary>Command macro for putting modified folder data.</summary>
	internal partial class CmdPutFolderData : CommandMacro
	{
		private Item m_item;
		private Property[] m_unsavedProperties;
		public CmdPutFolderData(Item item, Property[] unsavedProperties, TypedResource_Marshaler marshaler)
		{
			m_marshaler = marshaler;
			m_item = item;
			m_unsavedProperties = unsavedProperties;
		}
		protected internal override bool isRetrySupported()
		{
			return isRetrySupportedForEditCommand();
		}
		protected internal override void  push(Command cmd)
		{
			cmd.writeInt(m_item.getItemID());
			cmd.writeInt(m_item.getView().getViewID());
			// The cast to TypedResource is checked only at run time and throws if the item is not
			// one.
			m_marshaler.writeItem(cmd, (TypedResource) m_item, m_unsavedProperties);
		}
		protected internal override void  pop(Command cmd)
		{
		}
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}
		
		private TypedResource_Marshaler m_marshaler;
		private static CommandRoute m_route = CmdRoutes.m_viewOperation;
	}
}
