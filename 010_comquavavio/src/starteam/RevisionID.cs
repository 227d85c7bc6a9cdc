/*
 * A mutable pair of an object ID and a revision number, read from and written to a Command stream
 * as two ints, where a revision of -1 marks the tip.
 */
using System;
using com.ms.vjsharp.cor;
namespace com.quavavio.starteam
{
	public class RevisionID
	{
		private int m_objectID;
		private int m_revision;
		public RevisionID(int objectID, int revision)
		{
			// InitBlock's -1 defaults are overwritten at once by the constructor arguments.
			InitBlock();
			m_objectID = objectID;
			m_revision = revision;
		}
		
		public virtual int getObjectID()
		{
			return m_objectID;
		}
		
		public virtual void  setObjectID(int objectID)
		{
			m_objectID = objectID;
		}
		
		public virtual int getRevision()
		{
			return m_revision;
		}
		
		public virtual void  setRevision(int revision)
		{
			m_revision = revision;
		}
		
		public virtual bool isTip()
		{
			// Only exactly -1 counts as the tip; any other value, including other negatives,
			// returns false.
			return (m_revision == -1)?true:false;
		}
		
		public override System.String ToString()
		{
			// Produces e.g. "[RevID: 12 : 3]" for object 12, revision 3.
			return new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append("[RevID: ").Append(m_objectID).ToString()).Append(" : ").ToString()).Append(m_revision).ToString()).Append("]").ToString();
		}
		
		[JavaFlags(8)]
		internal static RevisionID read(com.quavavio.starteam.vts.comm.Command in_Renamed)
		{
			// Reads the object ID and then the revision, the same order in which writeGuts writes
			// them.
			int objectID = in_Renamed.readInt();
			int revision = in_Renamed.readInt();
			return new RevisionID(objectID, revision);
		}
		
		[JavaFlags(0)]
		internal virtual void  writeGuts(com.quavavio.starteam.vts.comm.Command out_Renamed)
		{
			out_Renamed.writeInt(m_objectID);
			out_Renamed.writeInt(m_revision);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private void  InitBlock()
		{
			m_objectID = - 1;
			m_revision = - 1;
		}
	}
}
