using System;
using com.ms.vjsharp.cor;
using com.quavavio.util;

namespace com.quavavio.starteam
{
	using Command = com.quavavio.starteam.vts.comm.Command;
	using CommandRoute = com.quavavio.starteam.vts.comm.CommandRoute;
	
	internal partial class Item_Cmd_GetData:CmdMacroComponentServiceCommand
	{
		private java.util.Hashtable m_IDsToData;
		private java.util.BitSet m_bits;
		private int[] m_itemIDs;
		private Item_Data[] m_result;
		private static com.quavavio.starteam.vts.comm.CommandRoute m_route;
		private Type m_type;
		
		/// <summary>
		/// Fetches the data in batches of at most 500 IDs per server command. For example, 1200 IDs
		/// take three commands of 500, 500 and 200. Results come back in the same order as itemIDs.
		/// </summary>
		public static Item_Data[] fetch(View view, Type type, int[] itemIDs, java.util.BitSet properties)
		{
			const int MaxItemsPerServerCommand = 500;
			java.util.Vector resultVector = new java.util.Vector(itemIDs.Length);
			int[][] chunkedIds = chunk(itemIDs, MaxItemsPerServerCommand);
			for (int i = 0; i < chunkedIds.Length; i++)
			{
				int[] chunkIds = chunkedIds[i];
				Item_Data[] chunkResult = fetchChunk(view, type, chunkIds, properties);
				for (int j = 0; j < chunkResult.Length; j++)
					resultVector.addElement(chunkResult[j]);
			}
			Item_Data[] result = new Item_Data[resultVector.size()];
			resultVector.copyInto(result);
			return result;
		}
		
		/// <summary>
		/// Splits ids into pieces of at most size IDs, in order; the last piece may be shorter.
		/// </summary>
		private static int[][] chunk(int[] ids, int size)
		{
			int n = (ids.Length + size - 1) / size;
			int[][] result = new int[n][];
			for (int i = 0; i < n; i++)
			{
				int len = System.Math.Min(size, ids.Length - i * size);
				result[i] = new int[len];
				System.Array.Copy(ids, i * size, result[i], 0, len);
			}
			return result;
		}
		
		private static Item_Data[] fetchChunk(View view, Type type, int[] itemIDs, java.util.BitSet properties)
		{
			Server server = view.getServer();
			Item_Cmd_GetData cmd = new Item_Cmd_GetData(server, view, type, itemIDs, properties);
			cmd.execute();
			return cmd.m_result;
		}
		
		private Item_Cmd_GetData(Server server, View view, Type type, int[] itemIDs, java.util.BitSet properties):base(server, view, type.getName())
		{
            InitBlock();
			m_type = type;
			m_itemIDs = itemIDs;
			m_bits = properties;
		}
		
		protected internal override bool isRetrySupported()
		{
			return true;
		}
		
		/// <summary>
		/// The write order is fixed: the property count, the property IDs, the secured flag, a
		/// time, the item count, the IDs, then a closing time. It must match what the server reads.
		/// </summary>
		protected internal override void  push(Command cmd)
		{
			int typeSize = m_type.getCacheablePropertyCount();
            
			// Only indices below the cacheable property count are checked. Higher bits set in
			// m_bits are ignored, so the count and the list always agree.
			int M = 0;
			for (int i = 0; i < typeSize; i++)
			{
				if (m_bits.get(i))
					M++;
			}
            
			// Write out how many properties we're fetching...
			cmd.writeInt(M);
            
			// Push the property indices into the command...
			for (int i = 0; i < typeSize; i++)
			{
				if (m_bits.get(i))
				{
					int pid = m_type.pidForIndex(i);
					cmd.writeInt(pid);
				}
			}
            
			// Fetch secured items and deleted items data.
			// 1 == fetch secured items
			cmd.writeInt(1);
			// 0 == fetch data as of now.
			cmd.writeTime(0.0);
            
			// Now write out the item IDs, and map
			// the item IDs to Item_Data structures
			// so we can populate the Item_Data structures
			// as we fetch the command results...
			int CIDs = m_itemIDs.Length;
			// Result slots are made before the reply is read, so an ID the server does not return
			// keeps a default Item_Data. Duplicate IDs share one map entry, so only the last slot
			// for that ID is filled.
			m_result = new Item_Data[CIDs];
			m_IDsToData = new java.util.Hashtable();
            
			cmd.writeInt(CIDs);
			for (int i = 0; i < CIDs; i++)
			{
				int id = m_itemIDs[i];
				cmd.writeInt(id);
                
				Item_Data ID = new Item_Data(id, m_type.getData());
				m_result[i] = ID;
				m_IDsToData.put(new java.lang.Integer(id), ID);
			}
			cmd.writeTime(0.0);
		}
		
		protected internal override void  pop(Command cmd)
		{
			int MIDs, i;
			// The echoed property IDs are read and dropped so that the stream is positioned at the
			// snapshot time.
			for (MIDs = cmd.readInt(), i = 0; i < MIDs; i++)
				cmd.readInt();
            
			OLEDate snapshotTime = new com.quavavio.util.OLEDate(cmd.readTime());
			Item_VariantMatrix_Marshaler marshaler = new Item_VariantMatrix_Marshaler(m_type, m_IDsToData, snapshotTime);
			VariantMatrix_Reader.read(cmd, marshaler);
		}
		
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}
		
		
        private void  InitBlock()
		{
			m_result = null;
			m_IDsToData = null;
		}
	}
}
