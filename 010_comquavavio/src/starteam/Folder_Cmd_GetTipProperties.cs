/*
 * Fetches a folder's tip properties as a standalone Item_Data, with no Item object needed. The
 * static fetch builds the command for the server's folder type. It executes the command on the
 * server's connection with the session, view session and project component IDs, and returns the
 * Item_Data that pop fills. push sends the folder ID and view ID, followed by -1 for both the
 * object ID and the revision number.
 */
using com.ms.vjsharp.cor;
using com.quavavio.starteam;
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;

namespace com.quavavio.starteam
{
	
	
	[JavaFlags(32)]
	internal class Folder_Cmd_GetTipProperties : CommandMacro
	{
		private Item_Data m_itemData;
		private Type m_type;
		private View m_view;
		private int m_id;
		private Server m_server;
		private HistoryInfo m_history;
		
		[JavaFlags(26)]
		private static CommandRoute m_route;
		
		public static Item_Data fetch(View view, int id)
		{
			Server server = view.getServer();
			Type type = server.typeForName(server.getTypeNames().FOLDER);
			
			Folder_Cmd_GetTipProperties cmd = new Folder_Cmd_GetTipProperties(server, view, type, id);
			cmd.execute(server.useConnection(), server.getSession().getID(), server.getViewSession(view).getID(), server.getComponentID(ServerComponentInfo.PROJECT));
			
			return cmd.m_itemData;
		}
		private Folder_Cmd_GetTipProperties(Server server, View view, Type type, int id)
		{
			m_server = server;
			m_view = view;
			m_type = type;
			m_id = id;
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
			cmd.writeInt(m_id);
			cmd.writeInt(m_view.getViewID());
			int objectId = - 1;
			int revisionNumber = - 1;
			cmd.writeInt(objectId);
			cmd.writeInt(revisionNumber);
		}
		
		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void pop(Command cmd)
		{
			// A fresh Item_Data is made for each reply and registered under key 0, so the
			// marshaler writes the tip values into it.
			m_itemData = new Item_Data(m_id, m_type.getData());
			PropertyInfo.readPropertyList(cmd);
			java.util.Hashtable oidToItem = new java.util.Hashtable();
			oidToItem.put(new java.lang.Integer(0), m_itemData);
			Folder_Tip_VariantMatrix_Marshaler marshaler = new Folder_Tip_VariantMatrix_Marshaler(m_type, oidToItem);
			VariantMatrix_Reader.read(cmd, marshaler);
			m_history = HistoryInfo.read(cmd);
			// At revision level 63 or above the dot notation is stored as a named property; below
			// that it is set through setDotNotation.
			if (m_server.getRevisionLevel() >= 63)
			{
				m_itemData.putByName(m_server.getPropertyNames().DOTNOTATION, m_history.CurrentRevision().getDotNotation());
			}
			else
			{
				m_itemData.setDotNotation(m_history.CurrentRevision().getDotNotation());
			}
		}
		
		[JavaFlags(4)]
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}
	}
}
