namespace com.quavavio.starteam
{
	/// <summary>
	/// A sync record as read from a local sync file: the revision last put on disk and the size,
	/// time and MD5 the file had then. It is its own revision identifier and file digest.
	/// </summary>
	internal class SimpleSyncRecord : FileSyncInfo, RevisionIdentifier, FileDigest
	{
		private string m_repositoryID;
		private int m_rootObjectID;
		private int m_objectID;
		private int m_revisionNumber;
		private int m_contentRevision;
		private string m_dotNotation;
		private long m_fileSize;
		private double m_fileTime;
		private com.quavavio.util.MD5 m_fileMD5;

		internal SimpleSyncRecord(string repositoryID, int rootObjectID, int objectID, int revisionNumber, int contentRevision, string dotNotation, long fileSize, double fileTime, sbyte[] fileMD5)
		{
			m_repositoryID = repositoryID;
			m_rootObjectID = rootObjectID;
			m_objectID = objectID;
			m_revisionNumber = revisionNumber;
			m_contentRevision = contentRevision;
			m_dotNotation = dotNotation;
			m_fileSize = fileSize;
			m_fileTime = fileTime;
			// The MD5 object is built from the bytes here. setFileMD5 later replaces the object
			// rather than changing its bytes.
			m_fileMD5 = new com.quavavio.util.MD5(fileMD5);
		}

		public virtual RevisionIdentifier getRevisionIdentifier()
		{
			// No copy is made: setters called through the revision identifier change this record,
			// and the reverse holds too.
			return this;
		}

		public virtual FileDigest getFileDigest()
		{
			// The digest is this same record, so its size, time and MD5 always match the sync
			// info.
			return this;
		}

		public virtual string getRepositoryID()
		{
			return m_repositoryID;
		}

		public virtual int getRootObjectID()
		{
			return m_rootObjectID;
		}

		/// <summary>
		/// The setters change the record in place. Every holder of the record, in any of its three
		/// roles, sees the change.
		/// </summary>
		public virtual void setRootObjectID(int id)
		{
			m_rootObjectID = id;
		}

		public virtual int getObjectID()
		{
			return m_objectID;
		}

		public virtual void setObjectID(int id)
		{
			m_objectID = id;
		}

		public virtual int getRevisionNumber()
		{
			return m_revisionNumber;
		}

		public virtual void setRevisionNumber(int n)
		{
			m_revisionNumber = n;
		}

		public virtual string getDotNotation()
		{
			return m_dotNotation;
		}

		public virtual void setDotNotation(string dot)
		{
			m_dotNotation = dot;
		}

		public virtual int getContentRevision()
		{
			return m_contentRevision;
		}

		public virtual void setContentRevision(int rev)
		{
			m_contentRevision = rev;
		}

		public virtual double getFileTime()
		{
			return m_fileTime;
		}

		public virtual void setFileTime(double time)
		{
			m_fileTime = time;
		}

		public virtual long getFileSize()
		{
			return m_fileSize;
		}

		public virtual void setFileSize(long size)
		{
			m_fileSize = size;
		}

		public virtual com.quavavio.util.MD5 getFileMD5()
		{
			return m_fileMD5;
		}

		public virtual void setFileMD5(com.quavavio.util.MD5 md5)
		{
			m_fileMD5 = md5;
		}
	}
}
