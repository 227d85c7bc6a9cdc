/*
 * Server command that fetches the current item IDs of one item type for a batch of folders and
 * loads them into each folder's Item_CacheRefCollection. push writes the folder IDs and records
 * which collection each belongs to. pop reads one ID list per folder, resolves the existing
 * references against it, and adds items for IDs beyond the references already held.
 */
using System;
using com.ms.vjsharp.cor;
using com.quavavio.util;

namespace com.quavavio.starteam
{
	using Command = com.quavavio.starteam.vts.comm.Command;
	using CommandRoute = com.quavavio.starteam.vts.comm.CommandRoute;
	
	internal partial class Item_Cmd_GetVMIDs:CmdMacroComponentServiceCommand
	{
		private java.util.Hashtable m_VMIDsToCollection;
		private java.util.Vector m_collections;
		private static com.quavavio.starteam.vts.comm.CommandRoute m_route;
		
		public static void  execute(Server server, View view, System.String strTypeName, java.util.Vector collections)
		{
			Item_Cmd_GetVMIDs cmd = new Item_Cmd_GetVMIDs(server, view, strTypeName, collections);
			cmd.execute();
		}
		
		protected internal override bool isRetrySupported()
		{
			return true;
		}
		
		private Item_Cmd_GetVMIDs(Server server, View view, System.String strTypeName, java.util.Vector collections):base(server, view, strTypeName)
		{
			InitBlock();
			// An empty collection vector is reported as an internal error.
			if (collections.size() <= 0)
			{
				Assert.internalError("Item_Cmd_GetVMIDs.Item_Cmd_GetVMIDs()");
			}
			m_collections = collections;
		}
		
		protected internal override void  push(Command cmd)
		{
			int count = m_collections.size();
			cmd.writeInt(count);
			for (int i = 0; i < count; i++)
			{
				Item_CacheRefCollection C = (Item_CacheRefCollection) m_collections.elementAt(i);
				Folder folder = C.getFolder();
				int folderID = folder.getItemID();
				cmd.writeInt(folderID);
				// The map filled here is what pop uses to find each folder's collection, so pop
				// relies on push having run on this command.
				m_VMIDsToCollection.put(new java.lang.Integer(folderID), C);
			}
		}
		
		protected internal override void  pop(Command cmd)
		{
			int count = cmd.readInt();
			for (int i = 0; i < count; i++)
			{
				int folderID = cmd.readInt();
				int size = cmd.readInt();
				int[] IDs = new int[size];
				for (int j = 0; j < size; j++)
				{
					IDs[j] = cmd.readInt();
				}
				
				Item_CacheRefCollection C = (Item_CacheRefCollection) m_VMIDsToCollection.get(new java.lang.Integer(folderID));
				java.util.Vector refs = C.getRefs();
				// After resolving, IDs from index refs.size() onward are added: with 3 references
				// and 5 IDs, IDs[3] and IDs[4] are added.
				ReferenceFactoryCache.resolveReferencesToIDs(refs, IDs, (java.util.Vector) null);
				for (int k = refs.size(); k < IDs.Length; k++)
				{
					C.addItem(IDs[k]);
				}
			}
		}
		
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}
		
		
		private void  InitBlock()
		{
			m_collections = null;
			m_VMIDsToCollection = new java.util.Hashtable();
		}
	}
}
