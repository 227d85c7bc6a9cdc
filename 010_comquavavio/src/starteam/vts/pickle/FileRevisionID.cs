/*
 * Identifies one file revision by root id, object id, object version and content version, plus a
 * dotted revision string, and moves it to and from a Command. read builds a default instance and
 * fills it through readGuts. writeGuts writes the same field order, so the two must change
 * together. Both check the Command's revision level. Where SystemRevisionNumbers reports
 * client-managed status, the dot notation travels as a string; otherwise an int takes its place.
 */
using System;
using System.ComponentModel;
using com.quavavio.starteam.vts.comm;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavavio.starteam.vts.pickle
{
	internal class FileRevisionID
	{
		public FileRevisionID()
		{
			initDefaults();
		}//FileRevisionID()
		
		/// <summary>
		/// Copy constructor: copies the four ints through the getters and shares the same
		/// dot-notation string reference. A null aVersion throws on the first getter call.
		/// </summary>
		public FileRevisionID(FileRevisionID aVersion)
		{
			initDefaults();
			m_nRootID = aVersion.getRootObjectID();
			m_nObjectID = aVersion.getObjectID();
			m_nObjectVersion = aVersion.getObjectVersion();
			m_nContentVersion = aVersion.getContentVersion();
			m_dotNotation = aVersion.m_dotNotation;
		}//FileRevisionID()
		
		public virtual int getRootObjectID()
		{
			return m_nRootID;
		}//getRootObjectID()
		
		public virtual int getObjectID()
		{
			return m_nObjectID;
		}//getObjectID()
		
		public virtual int getObjectVersion()
		{
			return m_nObjectVersion;
		}//getObjectVersion()
		
		public virtual int getContentVersion()
		{
			return m_nContentVersion;
		}//getContentVersion()
		
		public virtual System.String getDotNotation()
		{
			return m_dotNotation;
		}//getDotNotation()
		
		public virtual void  setRevisionInfo(int nRootID, int nObjectID, int nObjectVersion, int nContentVersion, System.String dotNotation)
		{
			m_nRootID = nRootID;
			m_nObjectID = nObjectID;
			m_nObjectVersion = nObjectVersion;
			m_nContentVersion = nContentVersion;
			m_dotNotation = dotNotation;
		}//setRevisionInfo()
		
		/// <summary>
		/// Valid only when every int differs from the -1 default and the dot notation is non-null
		/// and non-empty. A default instance is therefore invalid. So is one read at a
		/// non-client-managed level, where the dot notation is set to null.
		/// </summary>
		public virtual bool isValid()
		{
			bool isValid;
			
			if (m_nRootID == - 1 || m_nObjectID == - 1 || m_nObjectVersion == - 1 || m_dotNotation == null||StringImpl.length(m_dotNotation) <= 0 || m_nContentVersion == - 1)
				isValid = false;
			else
				isValid = true;
			
			return isValid;
		}//isValid()
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		static internal FileRevisionID read(Command store)
		{
			FileRevisionID that = new FileRevisionID();
			that.readGuts(store);
			return that;
		}//read()
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		private void  readGuts(Command store)
		{
			bool ClientManaged = SystemRevisionNumbers.isClientManagedStatus(store.getRevisionLevel());
			
			m_nRootID = store.readInt();
			m_nObjectID = store.readInt();
			m_nObjectVersion = store.readInt();
			if (ClientManaged == true)
			{
				m_dotNotation = store.readString();
			}//if
			else
			{
				// The int in this slot is read and discarded and the dot notation becomes null,
				// which keeps the stream aligned for the content version that follows.
				store.readInt();
				m_dotNotation = null;
			}//if-else
			m_nContentVersion = store.readInt();
		}//readGuts()
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void  writeGuts(Command store)
		{
			bool ClientManaged = SystemRevisionNumbers.isClientManagedStatus(store.getRevisionLevel());
			
			store.writeInt(m_nRootID);
			store.writeInt(m_nObjectID);
			store.writeInt(m_nObjectVersion);
			if (ClientManaged == true)
			{
				store.writeString(m_dotNotation);
			}//if
			else
			{
				// Writes a zero int into the slot that readGuts discards at this level, so a write
				// followed by a read at the same level stays aligned.
				store.writeInt(0);
			}//if-else
			store.writeInt(m_nContentVersion);
		}//writeGuts()
		
		public override System.String ToString()
		{
			System.String lineSeparator = java.lang.System.getProperty("line.separator");
			java.lang.StringBuffer s = new java.lang.StringBuffer(100);
			s.append(ObjectImpl.jloToString(this) + lineSeparator);
			s.append(" RootID: " + m_nRootID + lineSeparator);
			s.append(" ObjectID: " + m_nObjectID + lineSeparator);
			s.append(" ObjectVersion: " + m_nObjectVersion + lineSeparator);
			s.append(" ContentVersion: " + m_nContentVersion + lineSeparator);
			s.append(" DotNotation: ").append(m_dotNotation).append(lineSeparator);
			return s.ToString();
		}//toString()
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void  initDefaults()
		{
			// -1 marks each id as unset and the empty string marks the dot notation as unset;
			// isValid treats both as invalid.
			m_nRootID = - 1;
			m_nObjectID = - 1;
			m_nObjectVersion = - 1;
			m_nContentVersion = - 1;
			m_dotNotation = EMPTY;
		}//initDefaults()
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}//clone()

		private static System.String EMPTY = "";

		private int m_nRootID;
		private int m_nObjectID;
		private int m_nObjectVersion;
		private int m_nContentVersion;
		private System.String m_dotNotation;
	}//FileRevisionID
}//namespace
