namespace com.quavavio.starteam
{
	using com.quavavio.util;
	using com.quavavio.starteam.vts.pickle;

	/// <summary>
	/// The sync record of one working file, over the wire structure StStatusData: which revision
	/// of which file was last put on disk (the revision identifier) and what the file on disk was
	/// then (size, MD5 and time, the digest). Records go to the server's status store or to the
	/// local sync files, and the FileSyncCache keeps them per folder.
	/// </summary>
	public class StatusDataImpl : FileSyncInfo, RevisionIdentifier, FileDigest
	{
		private StStatusData m_data;

		/// <summary>
		/// An empty record for a file of the given repository.
		/// </summary>
		internal StatusDataImpl(GUID repositoryID)
		{
			m_data = new StStatusData(repositoryID);
		}

		/// <summary>
		/// A record over the structure the server sent; null gives a record that is not valid.
		/// </summary>
		internal StatusDataImpl(StStatusData data)
		{
			m_data = data;
		}

		/// <summary>
		/// A copy of another record.
		/// </summary>
		internal StatusDataImpl(StatusDataImpl other)
		{
			m_data = other.m_data == null ? null : copyOf(other.m_data);
		}

		private static StStatusData copyOf(StStatusData from)
		{
			StStatusData to = new StStatusData(from.serverID);
			to.m_recordID = from.m_recordID;
			to.m_objectID = from.m_objectID;
			to.m_rootObjectID = from.m_rootObjectID;
			to.m_version = from.m_version;
			to.m_fullPathRevision = from.m_fullPathRevision;
			to.m_contentRevision = from.m_contentRevision;
			to.m_dotNotation = from.m_dotNotation;
			to.m_onRootPath = from.m_onRootPath;
			to.m_prelimStatus = from.m_prelimStatus;
			to.m_syncTime = from.m_syncTime;
			to.m_syncSize = from.m_syncSize;
			to.m_syncMD5 = from.m_syncMD5;
			to.m_recordTime = from.m_recordTime;
			return to;
		}

		internal virtual StStatusData getData()
		{
			return m_data;
		}

		/// <returns> true when the record names a file revision; a server reply for a file with
		/// no status names none </returns>
		internal virtual bool isValid()
		{
			return m_data != null && m_data.m_objectID > 0 && m_data.m_rootObjectID > 0;
		}

		internal virtual int getRecordID()
		{
			return m_data.m_recordID;
		}

		/// <summary>
		/// Takes the revision of the given file item.
		/// </summary>
		internal virtual void initFromFile(File file)
		{
			m_data.m_rootObjectID = file.getRootObjectID();
			m_data.m_objectID = file.getObjectID();
			m_data.m_version = file.getRevisionNumber();
			m_data.m_contentRevision = file.getContentVersion();
			m_data.m_dotNotation = file.getDotNotation();
		}

		/// <summary>
		/// Takes the revision a checkout or check-in reported.
		/// </summary>
		internal virtual void initFromFileRevisionID(FileRevisionID revisionID)
		{
			m_data.m_rootObjectID = revisionID.getRootObjectID();
			m_data.m_objectID = revisionID.getObjectID();
			m_data.m_version = revisionID.getObjectVersion();
			m_data.m_contentRevision = revisionID.getContentVersion();
			m_data.m_dotNotation = revisionID.getDotNotation();
		}

		/// <summary>
		/// Takes the revision and the digest of another record.
		/// </summary>
		internal virtual void setFromFileSyncInfo(FileSyncInfo info)
		{
			RevisionIdentifier rid = info.getRevisionIdentifier();
			m_data.m_rootObjectID = rid.getRootObjectID();
			m_data.m_objectID = rid.getObjectID();
			m_data.m_version = rid.getRevisionNumber();
			m_data.m_contentRevision = rid.getContentRevision();
			m_data.m_dotNotation = rid.getDotNotation();
			FileDigest digest = info.getFileDigest();
			setFileSize(digest.getFileSize());
			setFileMD5(digest.getFileMD5());
			setFileTime(digest.getFileTime());
		}

		/// <summary>
		/// Takes the size, MD5 and time of the file on disk.
		/// </summary>
		internal virtual void setLocalFileInfo(java.io.File file)
		{
			MD5 md5 = new MD5();
			md5.computeFileMD5(file);
			setFileSize(file.length());
			setFileMD5(md5);
			setFileTime(Platform.getFileLastModified(file));
		}

		// FileSyncInfo

		public virtual RevisionIdentifier getRevisionIdentifier()
		{
			return this;
		}

		public virtual FileDigest getFileDigest()
		{
			return this;
		}

		// RevisionIdentifier

		public virtual string getRepositoryID()
		{
			return m_data.serverID == null ? null : m_data.serverID.ToString();
		}

		public virtual int getRootObjectID()
		{
			return m_data.m_rootObjectID;
		}

		public virtual void setRootObjectID(int id)
		{
			m_data.m_rootObjectID = id;
		}

		public virtual int getObjectID()
		{
			return m_data.m_objectID;
		}

		public virtual void setObjectID(int id)
		{
			m_data.m_objectID = id;
		}

		public virtual int getRevisionNumber()
		{
			return m_data.m_version;
		}

		public virtual void setRevisionNumber(int n)
		{
			m_data.m_version = n;
		}

		public virtual string getDotNotation()
		{
			return m_data.m_dotNotation;
		}

		public virtual void setDotNotation(string dot)
		{
			m_data.m_dotNotation = dot;
		}

		public virtual int getContentRevision()
		{
			return m_data.m_contentRevision;
		}

		public virtual void setContentRevision(int rev)
		{
			m_data.m_contentRevision = rev;
		}

		// FileDigest

		public virtual double getFileTime()
		{
			return m_data.m_syncTime;
		}

		public virtual void setFileTime(double time)
		{
			m_data.m_syncTime = time;
		}

		/// <summary>
		/// The record holds the size as an int; File refuses larger files before it gets here.
		/// </summary>
		public virtual long getFileSize()
		{
			return m_data.m_syncSize;
		}

		public virtual void setFileSize(long size)
		{
			m_data.m_syncSize = (int) size;
		}

		public virtual MD5 getFileMD5()
		{
			return m_data.m_syncMD5;
		}

		public virtual void setFileMD5(MD5 md5)
		{
			m_data.m_syncMD5 = md5;
		}
	}
}
