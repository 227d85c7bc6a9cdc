/*
 * Parses a file synchronization event from raw broker message bytes and exposes it as a
 * FileSyncInfo. The bytes go to the MPXEvent base constructor. The fields are then read from
 * m_eventData, except the server GUID, which comes from m_eventHeader. Each field is required, and
 * the constructor is declared to throw MPXException. getFileSyncInfo returns nested wrapper
 * objects that copy nothing. They read and write this event's own fields through their
 * enclosingInstance links, so every setter on a RevisionIdentifier or FileDigest changes the event
 * and every other wrapper made from it.
 */
namespace com.quavavio.starteam
{
	
	using MD5 = com.quavavio.util.MD5;
	
	[com.ms.vjsharp.cor.JavaFlags(0x20)]
	internal class MPXFileSyncInfoEvent:MPXEvent
	{
		public virtual int getPathID()
		{
			return m_nPathID;
		}
		public virtual System.String getFileName()
		{
			return m_strFileName;
		}
		public virtual bool isCaseSensitive()
		{
			return m_bCaseSensitive;
		}
		/// <summary>
		/// A new wrapper is built on every call, but all of them share this event's fields. Calling
		/// setRevisionNumber(3) through one wrapper makes getRevisionNumber return 3 through any
		/// other.
		/// </summary>
		public virtual FileSyncInfo getFileSyncInfo()
		{
			return new AnonymousClassFileSyncInfo(this);
		}
		/// <summary>
		/// Each field holds a sentinel from InitBlock (-1, null, false or 0.0) until the
		/// constructor overwrites it.
		/// </summary>
		private int m_nPathID;
		private System.String m_strFileName;
		private bool m_bCaseSensitive;
		/// <summary>
		/// Read from the event header, not the data, and exposed as the repository ID; no wrapper
		/// offers a setter for it.
		/// </summary>
		private System.String m_serverGuid;
		private int m_nSyncRootObjectID;
		private int m_nSyncObjectID;
		private int m_nSyncObjectVersion;
		private System.String m_strSyncDotNotation;
		private int m_nSyncContentRevision;
		/// <summary>
		/// Stores the double value of the parsed time, not the time object itself.
		/// </summary>
		private double m_SyncTime;
		/// <summary>
		/// A long, read with getLongValue, so sizes above the int range survive.
		/// </summary>
		private long m_nSyncSize;
		private com.quavavio.util.MD5 m_SyncMD5;
		
		/// <summary>
		/// InitBlock sets the sentinels first. Each required read then either assigns its field or
		/// throws, so a constructed event never keeps a sentinel from InitBlock.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/starteam/MPXException;")]
		[com.ms.vjsharp.cor.JavaFlags(0x0)]
		internal MPXFileSyncInfoEvent(sbyte[] msg):base(msg)
		{
			InitBlock();
			m_nPathID = getRequiredInteger(m_eventData, "PathID");
			m_strFileName = getRequiredString(m_eventData, "FileName");
			// Any nonzero integer counts as case-sensitive; only 0 gives false.
			m_bCaseSensitive = getRequiredInteger(m_eventData, "CaseSensitive") != 0;
			m_serverGuid = getRequiredString(m_eventHeader, "ServerGuid");
			m_nSyncRootObjectID = getRequiredInteger(m_eventData, "SyncRootObjectID");
			m_nSyncObjectID = getRequiredInteger(m_eventData, "SyncObjectID");
			m_nSyncObjectVersion = getRequiredInteger(m_eventData, "SyncObjectVersion");
			m_strSyncDotNotation = getRequiredString(m_eventData, "SyncDotNotation");
			m_nSyncContentRevision = getRequiredInteger(m_eventData, "SyncContentRevision");
			m_SyncTime = getRequiredTime(m_eventData, "SyncTime").getDoubleValue();
			m_nSyncSize = getLongValue(getRequiredElement(m_eventData, "SyncSize"));
			// The MD5 is built from the element's binary value; the element must exist, or
			// getRequiredElement is reached first.
			m_SyncMD5 = new MD5(getBinaryValue(getRequiredElement(m_eventData, "SyncMD5")));
			// dump runs only after every field is assigned.
			dump();
		}

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(0x8002)]
		private void  InitBlock()
		{
			m_nPathID = - 1;
			m_strFileName = null;
			m_bCaseSensitive = false;
			m_serverGuid = null;
			m_nSyncRootObjectID = - 1;
			m_nSyncObjectID = - 1;
			m_nSyncObjectVersion = - 1;
			m_strSyncDotNotation = null;
			m_nSyncContentRevision = - 1;
			m_SyncTime = 0.0;
			m_nSyncSize = - 1;
			m_SyncMD5 = null;
		}
		[com.ms.vjsharp.cor.JavaFlags(0x20)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavavio/starteam/FileSyncInfo;")]
		[com.ms.vjsharp.cor.InnerAttribute]
		internal class AnonymousClassFileSyncInfo:FileSyncInfo
		{
			/// <summary>
			/// The event whose fields this view and its nested views read and write.
			/// </summary>
			private com.quavavio.starteam.MPXFileSyncInfoEvent enclosingInstance;
			public virtual RevisionIdentifier getRevisionIdentifier()
			{
				return new AnonymousClassRevisionIdentifier(this);
			}
			public virtual FileDigest getFileDigest()
			{
				return new AnonymousClassFileDigest(this);
			}
			public AnonymousClassFileSyncInfo(com.quavavio.starteam.MPXFileSyncInfoEvent enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
				com.ms.vjsharp.lang.ObjectImpl.getClass(enclosingInstance);
			}
			/// <summary>
			/// The shallow copy keeps the same enclosingInstance, so a clone still edits the
			/// original event.
			/// </summary>
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(0x8004)]
			protected internal virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(0x8001)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			[com.ms.vjsharp.cor.JavaFlags(0x20)]
			[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavavio/starteam/RevisionIdentifier;")]
			[com.ms.vjsharp.cor.InnerAttribute]
			internal class AnonymousClassRevisionIdentifier:RevisionIdentifier
			{
				/// <summary>
				/// Two hops, enclosingInstance.enclosingInstance, lead from this identifier to the
				/// event that owns the fields.
				/// </summary>
				private AnonymousClassFileSyncInfo enclosingInstance;
				public virtual System.String getRepositoryID()
				{
					return enclosingInstance.enclosingInstance.m_serverGuid;
				}
				public virtual int getRootObjectID()
				{
					return enclosingInstance.enclosingInstance.m_nSyncRootObjectID;
				}
				public virtual void  setRootObjectID(int id)
				{
					enclosingInstance.enclosingInstance.m_nSyncRootObjectID = id;
				}
				public virtual int getObjectID()
				{
					return enclosingInstance.enclosingInstance.m_nSyncObjectID;
				}
				public virtual void  setObjectID(int id)
				{
					enclosingInstance.enclosingInstance.m_nSyncObjectID = id;
				}
				/// <summary>
				/// The revision number maps to the event's SyncObjectVersion field.
				/// </summary>
				public virtual int getRevisionNumber()
				{
					return enclosingInstance.enclosingInstance.m_nSyncObjectVersion;
				}
				public virtual void  setRevisionNumber(int n)
				{
					enclosingInstance.enclosingInstance.m_nSyncObjectVersion = n;
				}
				public virtual System.String getDotNotation()
				{
					return enclosingInstance.enclosingInstance.m_strSyncDotNotation;
				}
				public virtual void  setDotNotation(System.String dot)
				{
					enclosingInstance.enclosingInstance.m_strSyncDotNotation = dot;
				}
				public virtual int getContentRevision()
				{
					return enclosingInstance.enclosingInstance.m_nSyncContentRevision;
				}
				public virtual void  setContentRevision(int rev)
				{
					enclosingInstance.enclosingInstance.m_nSyncContentRevision = rev;
				}
				public AnonymousClassRevisionIdentifier(AnonymousClassFileSyncInfo enclosingInstance)
				{
					this.enclosingInstance = enclosingInstance;
					com.ms.vjsharp.lang.ObjectImpl.getClass(enclosingInstance);
				}
				[com.ms.vjsharp.cor.JavaFlags(0x8004)]
				[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
				protected internal virtual System.Object MemberwiseClone()
				{
					com.ms.vjsharp.lang.ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				[com.ms.vjsharp.cor.JavaFlags(0x8001)]
				public override System.String ToString()
				{
					return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				}
			}
			[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavavio/starteam/FileDigest;")]
			[com.ms.vjsharp.cor.JavaFlags(0x20)]
			[com.ms.vjsharp.cor.InnerAttribute]
			internal class AnonymousClassFileDigest:FileDigest
			{
				/// <summary>
				/// Like the revision identifier, this reaches the event's fields through the
				/// FileSyncInfo wrapper.
				/// </summary>
				private AnonymousClassFileSyncInfo enclosingInstance;
				public virtual double getFileTime()
				{
					return enclosingInstance.enclosingInstance.m_SyncTime;
				}
				public virtual void  setFileTime(double time)
				{
					enclosingInstance.enclosingInstance.m_SyncTime = time;
				}
				public virtual long getFileSize()
				{
					return enclosingInstance.enclosingInstance.m_nSyncSize;
				}
				public virtual void  setFileSize(long size)
				{
					enclosingInstance.enclosingInstance.m_nSyncSize = size;
				}
				public virtual com.quavavio.util.MD5 getFileMD5()
				{
					return enclosingInstance.enclosingInstance.m_SyncMD5;
				}
				/// <summary>
				/// Replaces the event's MD5 reference itself, so later getFileMD5 calls on any
				/// wrapper return this object.
				/// </summary>
				public virtual void  setFileMD5(com.quavavio.util.MD5 md5)
				{
					enclosingInstance.enclosingInstance.m_SyncMD5 = md5;
				}
				public AnonymousClassFileDigest(AnonymousClassFileSyncInfo enclosingInstance)
				{
					this.enclosingInstance = enclosingInstance;
					com.ms.vjsharp.lang.ObjectImpl.getClass(enclosingInstance);
				}
				[com.ms.vjsharp.cor.JavaFlags(0x8004)]
				[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
				protected internal virtual System.Object MemberwiseClone()
				{
					com.ms.vjsharp.lang.ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				[com.ms.vjsharp.cor.JavaFlags(0x8001)]
				public override System.String ToString()
				{
					return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				}
			}
		}
		/// <summary>
		/// Appends the path ID and the quoted file name to the base text, e.g. path 7 and a.txt add
		/// ` (7, "a.txt")`.
		/// </summary>
		public override System.String ToString()
		{
			return new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(base.ToString()).Append(" (").ToString()).Append(getPathID()).ToString()).Append(", \"").ToString()).Append(getFileName()).ToString()).Append("\")").ToString();
		}
	}
}
