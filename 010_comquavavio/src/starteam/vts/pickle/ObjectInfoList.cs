/*
 * Holds parallel arrays describing a list of objects (ids, deleted markers and primary
 * descriptors) plus a count-prefixed list of secondary descriptor arrays. readGuts and writeGuts
 * move them through a Command in the same order. read builds an instance through readGuts. The
 * accessors index the arrays directly, and getDefault returns the first id, or -1 when the list is
 * empty.
 */
using System;
using com.quavavio.starteam.vts.comm;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavavio.starteam.vts.pickle
{
	internal partial class ObjectInfoList
	{
		public virtual int getSize()
		{
			// Size counts ids only. isDeleted and getPrimaryDescriptorAt use the same index on
			// their own arrays, so those arrays must be at least this long for a given index.
			return m_objectIDs.Length;
		}//getSize()
		
		public virtual bool isDeleted(int index)
		{
			// An empty deleted array means nothing is deleted. Otherwise any nonzero entry counts,
			// so 1 and -1 both return true.
			if (m_deleted.Length == 0 || m_deleted[index] == 0)
				return false;
			else
				return true;
		}//isDeleted()
		
		public virtual int getIDAt(int index)
		{
			return m_objectIDs[index];
		}//getIDAt()
		
		public virtual System.String getPrimaryDescriptorAt(int index)
		{
			return m_primaryDescriptors[index];
		}//getPrimaryDescriptorAt()
		
		public virtual int getDefault()
		{
			return m_objectIDs.Length == 0?- 1:m_objectIDs[0];
		}//getDefault()
		
		public override System.String ToString()
		{
			System.String lineSeparator = java.lang.System.getProperty("line.separator");
			System.String dataSeparator = ",";
			java.lang.StringBuffer s = new java.lang.StringBuffer();
			s.append(ObjectImpl.jloToString(this) + lineSeparator);
			s.append("  ObjectIDs: ");
			int i;
			for (i = 0; i < m_objectIDs.Length; i++)
			{
				if (i > 0)
					s.append(dataSeparator);
				s.append(m_objectIDs[i]);
			}//for
			s.append(lineSeparator);
			s.append("  Deleted: ");
			for (i = 0; i < m_deleted.Length; i++)
			{
				if (i > 0)
					s.append(dataSeparator);
				s.append(m_deleted[i]);
			}//for
			s.append(lineSeparator);
			s.append("  PrimaryDescriptors: ");
			for (i = 0; i < m_primaryDescriptors.Length; i++)
			{
				if (i > 0)
					s.append(dataSeparator);
				s.append(m_primaryDescriptors[i]);
			}//for
			s.append(lineSeparator);
			// Secondary descriptors print only when the array is non-null. After readGuts it is
			// non-null even for a count of zero.
			if (m_secondaryDescriptors != null)
			{
				s.append("  SecondaryDescriptors: ");
				int count = m_secondaryDescriptors.Length;
				for (i = 0; i < count; i++)
				{
					s.append("    Descriptor[" + i + "]: ");
					for (int j = 0; j < m_secondaryDescriptors[i].Length; j++)
					{
						if (j > 0)
							s.append(dataSeparator);
						s.append(m_secondaryDescriptors[i][j]);
					}//for
					s.append(lineSeparator);
				}//for
			}//if
			return s.ToString();
		}//toString()
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		static internal ObjectInfoList read(Command store)
		{
			ObjectInfoList oil = new ObjectInfoList();
			oil.readGuts(store);
			return oil;
		}//read()
		
		/// <summary> Reads what writeGuts writes.</summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void  readGuts(Command store)
		{
			m_objectIDs = store.readIntArray();
			m_deleted = store.readIntArray();
			m_primaryDescriptors = store.readStringArray();
			// The outer count comes before the inner arrays. Each inner array is read with
			// readStringArray, which pairs with writeStringArray in writeGuts.
			int count = store.readInt();
			m_secondaryDescriptors = new System.String[count][];
			for (int i = 0; i < count; i++)
			{
				m_secondaryDescriptors[i] = store.readStringArray();
			}//for
		}//readGuts()
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void  writeGuts(Command store)
		{
			store.writeIntArray(m_objectIDs);
			store.writeIntArray(m_deleted);
			store.writeStringArray(m_primaryDescriptors);
			if (m_secondaryDescriptors == null)
			{
				// A null secondary array is written as count 0, so it reads back as an empty,
				// non-null array.
				store.writeInt(0);
			}
			else
			{
				int count = m_secondaryDescriptors.Length;
				store.writeInt(count);
				for (int i = 0; i < count; i++)
				{
					store.writeStringArray(m_secondaryDescriptors[i]);
				}//for
			}//if
		}//writeGuts()
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}//clone()

		private int[] m_objectIDs;
		private int[] m_deleted;
		private System.String[] m_primaryDescriptors;
		private System.String[][] m_secondaryDescriptors;
	}//ObjectInfoList
}//namespace
