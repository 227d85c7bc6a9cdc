/*
 * Reads the revision properties and history of one folder item. push sends the item ID, view ID,
 * object ID and revision number. pop reads the property list and loads the returned values into
 * the item through a Folder_Revision_VariantMatrix_Marshaler. It then reads the history and stores
 * the current revision's dot notation on the item.
 */
using com.ms.vjsharp.cor;
using com.quavavio.starteam;
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;

namespace com.quavavio.starteam
{
	
	
	[JavaFlags(32)]
	internal class Folder_Cmd_GetRevisionProperties : CommandMacro
	{
		private Item m_item;
		private java.util.Hashtable m_pidToProperties;
		private HistoryInfo m_history;
		
		[JavaFlags(26)]
		private static CommandRoute m_route;
		
		public Folder_Cmd_GetRevisionProperties(Item item, java.util.Hashtable pidToProperties, TypedResource_Marshaler unused)
		{
			m_item = item;
			m_pidToProperties = pidToProperties;
		}
		
		[JavaFlags(4)]
		protected internal override bool isRetrySupported()
		{
			return true;
		}
		
		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void push(Command cmd)
		{
			cmd.writeInt(m_item.getItemID());
			cmd.writeInt(m_item.getView().getViewID());
			// Both start at -1 and are replaced only when the item has values for both. If
			// NoSuchPropertyException is raised, whatever was read before it is sent and the rest
			// stays -1.
			int objectId = - 1;
			int revisionNumber = - 1;
			try
			{
				PropertyNames pn = m_item.getPropertyNames();
				if (m_item.hasValues(new string[]{pn.OBJECT_ID, pn.REVISION_NUMBER}))
				{
					objectId = m_item.getInt(pn.OBJECT_ID);
					revisionNumber = m_item.getInt(pn.REVISION_NUMBER);
				}
			}
			catch (NoSuchPropertyException)
			{
			}
			cmd.writeInt(objectId);
			cmd.writeInt(revisionNumber);
		}
		
		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void pop(Command cmd)
		{
			PropertyInfo.readPropertyList(cmd);
			java.util.Hashtable oidToItem = new java.util.Hashtable();
			// The single item is put in the map under key 0 for the marshaler to fill.
			oidToItem.put(new java.lang.Integer(0), m_item);
			Folder_Revision_VariantMatrix_Marshaler marshaler = new Folder_Revision_VariantMatrix_Marshaler(m_item.getType(), oidToItem);
			VariantMatrix_Reader.read(cmd, marshaler);
			m_history = HistoryInfo.read(cmd);
			// At revision level 63 or above the dot notation is set as a property value. Below
			// that the item must be a Folder, since it is cast to call setDotNotation.
			if (m_item.getServer().getRevisionLevel() >= 63)
			{
				m_item.initializeReplicaValue(m_item.getServer().getPropertyNames().DOTNOTATION, m_history.CurrentRevision().getDotNotation());
			}
			else
			{
				((Folder) m_item).setDotNotation(m_history.CurrentRevision().getDotNotation());
			}
		}
		
		[JavaFlags(4)]
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}
	}
}
