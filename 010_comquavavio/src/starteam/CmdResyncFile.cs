/*
 * Resyncs a file item's status with the server. One constructor takes a stream sender, and the
 * other takes a local MD5 and a compare size. push chooses the request layout by revision level.
 * With client-managed status it sends the item ID, local MD5 and compare size, and pop reads a
 * FileRevisionID. Otherwise it sends the destination, name and flags, then either the MD5 or the
 * file's stream, followed by the sync data, and pop reads StStatusData. Only the getter for the
 * branch taken returns a value; the other stays null. Retry depends on the sender.
 */
namespace com.quavavio.starteam
{
	[com.ms.vjsharp.cor.JavaFlags(32)]
	internal partial class CmdResyncFile : com.quavavio.starteam.vts.comm.CommandMacro
	{
		private Item m_fileItem;
		private string m_fileName;

		/// <summary>
		/// Set only by the sender constructor; when it is not null, the non-client-managed request
		/// carries the stream instead of the MD5.
		/// </summary>
		private FileStream.Sender m_sender;

		private com.quavavio.util.MD5 m_localMD5;

		/// <summary>
		/// In stream mode this is overwritten by the return value of writeStream during push.
		/// </summary>
		private int m_compareSize;

		private bool m_caseSensitive;

		private int m_destID;

		private double m_syncTime;

		private int m_syncSize;

		/// <summary>
		/// initFields gives a fresh MD5, which the constructor then replaces with its argument.
		/// </summary>
		private com.quavavio.util.MD5 m_syncMD5;

		private com.quavavio.starteam.vts.pickle.StStatusData m_statusData;

		private com.quavavio.starteam.vts.pickle.FileRevisionID m_revisionID;

		[com.ms.vjsharp.cor.JavaFlags(26)]
		private static com.quavavio.starteam.vts.comm.CommandRoute m_route;

		public CmdResyncFile(Item fileItem, string fileName, FileStream.Sender sender, int destID, bool caseSensitive,
			double syncTime, int syncSize, com.quavavio.util.MD5 syncMD5)
		{
			initFields();
			m_fileItem = fileItem;
			m_fileName = fileName;
			m_syncTime = syncTime;
			m_syncSize = syncSize;
			m_syncMD5 = syncMD5;
			m_destID = destID;
			m_caseSensitive = caseSensitive;
			m_sender = sender;
		}

		public CmdResyncFile(Item fileItem, string fileName, com.quavavio.util.MD5 localMD5, int compareSize, int destID,
			bool caseSensitive, double syncTime, int syncSize, com.quavavio.util.MD5 syncMD5)
		{
			initFields();
			m_fileItem = fileItem;
			m_fileName = fileName;
			m_syncTime = syncTime;
			m_syncSize = syncSize;
			m_syncMD5 = syncMD5;
			m_destID = destID;
			m_caseSensitive = caseSensitive;
			m_localMD5 = localMD5;
			m_compareSize = compareSize;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		protected internal override bool isRetrySupported()
		{
			// With no sender nothing is streamed, so retry is allowed; otherwise the sender
			// decides.
			return (m_sender == null || m_sender.isRetrySupported());
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		protected internal override void  prepareForRetry()
		{
			if (m_sender != null)
			{
				// Lets the sender prepare its stream before push runs again.
				m_sender.prepareForRetry();
			}
		}

		internal virtual com.quavavio.starteam.vts.pickle.StStatusData getStatusData()
		{
			return m_statusData;
		}
		
		internal virtual com.quavavio.starteam.vts.pickle.FileRevisionID getFileRevisionID()
		{
			return m_revisionID;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void  push(com.quavavio.starteam.vts.comm.Command cmd)
		{
			// pop uses the same check, so the request and reply layouts stay matched.
			var clientManagedStatus = com.quavavio.starteam.vts.comm.SystemRevisionNumbers.isClientManagedStatus(cmd.getRevisionLevel());
			cmd.writeInt(m_fileItem.getItemID());
			if (clientManagedStatus)
			{
				cmd.writeMD5(m_localMD5);
				cmd.writeInt(m_compareSize);
			}
			else
			{
				cmd.writeInt(m_destID);
				cmd.writeString(m_fileName);
				cmd.writeBoolean(m_caseSensitive);
				cmd.writeBoolean(true);
				if (m_sender == null)
				{
					// A marker of 0 means an MD5 follows, and 1 means the stream contents follow.
					cmd.writeInt(0);
					cmd.writeMD5(m_localMD5);
				}
				else
				{
					cmd.writeInt(1);
					// The value returned by writeStream becomes the compare size sent on the next
					// write.
					m_compareSize = cmd.writeStream(m_sender.getStream());
				}
				cmd.writeInt(m_compareSize);
				cmd.writeTime(m_syncTime);
				cmd.writeInt(m_syncSize);
				cmd.writeMD5(m_syncMD5);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void  pop(com.quavavio.starteam.vts.comm.Command cmd)
		{
			if (com.quavavio.starteam.vts.comm.SystemRevisionNumbers.isClientManagedStatus(cmd.getRevisionLevel()))
			{
				m_revisionID = com.quavavio.starteam.vts.pickle.FileRevisionID.read(cmd);
			}
			else
			{
				// Status data is read together with the server's repository ID.
				m_statusData = com.quavavio.starteam.vts.pickle.StStatusData.read(m_fileItem.getServer().getRepositoryID(), cmd);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		internal override com.quavavio.starteam.vts.comm.CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32770)]
		private void  initFields()
		{
			m_fileItem = null;
			m_fileName = null;
			m_sender = null;
			m_localMD5 = null;
			m_compareSize = 0;
			m_caseSensitive = false;
			// Destination ID defaults to -1 until the constructor sets it.
			m_destID = - 1;
			m_syncTime = 0.0;
			m_syncSize = 0;
			m_syncMD5 = new com.quavavio.util.MD5();
			m_statusData = null;
			m_revisionID = null;
		}
	}
}
