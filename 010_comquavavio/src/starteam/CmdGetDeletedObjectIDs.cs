/*
 * Given a class ID and a list of object IDs, asks a global service for their rows and keeps only
 * the IDs whose deletion time is nonzero. The reply is parsed as a table, and every field is read,
 * including unused ones, so that the stream stays aligned for the next value.
 */
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
using java.lang;
using java.util;
namespace com.quavavio.starteam
{
	internal class CmdGetDeletedObjectIDs : CmdMacroGlobalServiceCommand
	{
		private static CommandRoute m_route;
		private int m_classID;
		private int[] m_ids;
		private int[] m_deletedIDs;
		public CmdGetDeletedObjectIDs(Server server, int classID, int[] ids) : base(server, 65535)
		{
			this.m_classID = classID;
			this.m_ids = ids;
		}
		protected internal override bool isRetrySupported()
		{
			return true;
		}
		public virtual int[] getDeletedIDs()
		{
			return this.m_deletedIDs;
		}
		protected internal override void push(Command cmd)
		{
			cmd.writeInt(this.m_classID);
			cmd.writeIntArray(this.m_ids);
		}
		protected internal override void pop(Command cmd)
		{
			// A leading block of ints is read and discarded.
			int skippedCount = cmd.readInt();
			for (int i = 0; i < skippedCount; i++)
			{
				cmd.readInt();
			}
			int rowCount = cmd.readInt();
			Vector vector = new Vector();
			// With zero rows, no column header follows, and the result is an empty array rather
			// than null.
			if (rowCount > 0)
			{
				int columnCount = cmd.readInt();
				int[] columnTypes = new int[columnCount];
				for (int j = 0; j < columnCount; j++)
				{
					columnTypes[j] = cmd.readInt();
				}
				for (int k = 0; k < rowCount; k++)
				{
					int objectID = cmd.readInt();
					cmd.readTime();
					double deletedTime = cmd.readTime();
					// For example, rows (7, deleted 0.0) and (9, deleted nonzero) yield [9], kept
					// in reply order.
					if (deletedTime != 0.0)
					{
						vector.addElement(new Integer(objectID));
					}
					cmd.readString();
					// Columns from index 3 onward are skipped according to the types declared in
					// the header.
					for (int l = 3; l < columnCount; l++)
					{
						Variant.gobbleType(cmd, columnTypes[l]);
					}
				}
			}
			this.m_deletedIDs = new int[vector.size()];
			for (int m = 0; m < vector.size(); m++)
			{
				this.m_deletedIDs[m] = ((Integer)vector.elementAt(m)).intValue();
			}
		}
		internal override CommandRoute getCommandRoute()
		{
			return CmdGetDeletedObjectIDs.m_route;
		}
	}
}
