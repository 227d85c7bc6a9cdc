using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavavio.starteam.vts.comm;
using com.quavavio.util;

namespace com.quavavio.starteam.vts.pickle
{
	/// <summary>Representation of a checkout request sent to the Server by the Client.</summary>
	internal class CheckoutRequest
	{
		//--------------------------------------------------------------------
		// Construction
		//--------------------------------------------------------------------

		/// <summary>Constructor not exposed</summary>
		[JavaFlags(4)]
		protected internal CheckoutRequest()
		{
			// The protected constructor leaves the item ID at -1 and lock status at 3 from
			// InitBlock.
			CheckoutRequest _this = this;
			_this.InitBlock();
		}

		/// <summary>Initializing constructor</summary>
		/// <param name="aFileID">ID of the object to be checked out.</param>
		/// <param name="aRequestedLock">The type of lock requested on the object (see com.quavavio.starteam.Item.LockType).</param>
		public CheckoutRequest(int aFileID, int aRequestedLock)
		{
			// aRequestedLock is sent as given by writeGuts; its values are defined by the caller's
			// lock type.
			CheckoutRequest _this = this;
			_this.InitBlock();
			m_aItemID = aFileID;
			m_lockStatus = aRequestedLock;
		}

		//--------------------------------------------------------------------
		// Exposed entry points
		//--------------------------------------------------------------------

		/// <summary>Used by the client to check out a specific version of a file (not exposed in the API)</summary>
		public virtual void checkoutByVersion(int dwObjectID, int dwVersion)
		{
			// The revision is kept in the item configuration, which writeGuts sends right after
			// the item ID.
			m_aConfig.setRevision(dwObjectID, dwVersion);
		}

		/// <summary>Used by the client to check out to a specific file</summary>
		public virtual void setFileInfo(string aLocalFileName, int dwDestID, bool bCaseSensitive)
		{
			// These three values are sent only when the server does not use client-managed status;
			// see writeGuts.
			m_bClientCaseSensitive = bCaseSensitive;
			m_aClientFileName = aLocalFileName;
			m_dwClientDestID = dwDestID;
		}

		/// <summary>Used by the client not exposed in the API</summary>
		public virtual void setGetKeywords(bool val)
		{
			m_bGetKeywords = val;
		}

		/// <summary>Used by the client to get the keyword flag setting</summary>
		public virtual bool getGetKeywords()
		{
			return m_bGetKeywords;
		}

		/// <summary>Used by the client to determine whether to update the timestamp</summary>
		public virtual bool isUpdateStatus()
		{
			return m_bUpdateStatus;
		}

		//--------------------------------------------------------------------
		// Reading and writing, server side
		//--------------------------------------------------------------------

		/// <summary>Static constructor</summary>
		/// <exception cref="System.IO.IOException"></exception>
		[JavaThrownExceptions("1;java/io/IOException;")]
		internal static CheckoutRequest read(Command store)
		{
			CheckoutRequest req = new CheckoutRequest();
			req.readGuts(store);
			return req;
		}

		/// <exception cref="System.IO.IOException"></exception>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void readGuts(Command store)
		{
			// Requests are only written by this client, never read; any call here reports an
			// internal error.
			Assert.internalError("CheckoutRequest.readGuts()");
		}

		/// <summary>Write the object to the server</summary>
		/// <exception cref="System.IO.IOException"></exception>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void writeGuts(Command store)
		{
			// The revision level decides which optional fields go on the wire, so it is read once
			// and used for every branch below.
			bool isClientStatus =
				SystemRevisionNumbers.isClientManagedStatus(store.getRevisionLevel());

			// Order matters: item ID, configuration, lock status, then the flags; the server reads
			// them in this order.
			store.writeInt(m_aItemID);
			m_aConfig.writeGuts(store);
			store.writeInt(m_lockStatus);

			if (!isClientStatus)
			{
				store.writeBoolean(m_bClientCaseSensitive);
			}
			store.writeBoolean(m_bVerifyStatus);
			store.writeBoolean(m_bDeltasOk);
			if (!isClientStatus)
			{
				store.writeInt(m_dwClientDestID);
			}

			// File details follow only when verification or deltas were requested, and only for
			// the older, non client-managed protocol.
			if (m_bVerifyStatus || m_bDeltasOk)
			{
				if (isClientStatus)
				{
					Assert.internalError("CheckoutRequest.writeGuts(), isClientStatus=true");
				}
				else
				{
					store.writeString(m_aClientFileName);
					store.writeInt(m_nClientFileSize);
					store.writeBoolean(m_bVerifyWithMD5);
					store.writeMD5(m_aVerifyMD5);
					store.writeTime(m_fVerifyDate);
				}
			}

			// The update flag is sent without its date when false; the date follows only when it
			// is true.
			if (!isClientStatus)
			{
				store.writeBoolean(m_bUpdateStatus);
				if (m_bUpdateStatus)
				{
					store.writeTime(m_fUpdateFileDate);
				}
			}

			store.writeBoolean(m_bGetKeywords);
			// Level 51 and above expect one more boolean, always true here.
			if (store.getRevisionLevel() >= 51)
			{
				store.writeBoolean(true);
			}
			// Older, non client-managed servers expect a final boolean, always true here.
			if (!isClientStatus)
			{
				store.writeBoolean(true);
			}
		}

		//--------------------------------------------------------------------
		// Instance data
		//--------------------------------------------------------------------

		private int m_aItemID;
		private ItemConfig m_aConfig;
		private int m_lockStatus;
		private bool m_bClientCaseSensitive;
		private string m_aClientFileName;
		private int m_dwClientDestID;
		private bool m_bVerifyStatus;
		private int m_nClientFileSize;
		private bool m_bVerifyWithMD5;

		private MD5 m_aVerifyMD5;
		private double m_fVerifyDate;
		private bool m_bUpdateStatus;
		private double m_fUpdateFileDate;
		private bool m_bDeltasOk;
		private bool m_bGetKeywords;

		//--------------------------------------------------------------------
		// UI display
		//--------------------------------------------------------------------

		/// <summary>Return usefull info</summary>
		[JavaFlags(32769)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		//--------------------------------------------------------------------
		// Datastructure manipulation
		//--------------------------------------------------------------------

		/// <summary>Clone the object.</summary>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(32772)]
		protected internal virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		/// <summary>
		/// Checkout content modes: none, full contents, deltas, or gzip-compressed contents.
		/// </summary>
		public const int NOCHECKOUT = 0;
		public const int CONTENTS = 1;
		public const int DELTAS = 2;
		public const int GZIPCOMPRESSEDCONTENTS = 3;

		/// <summary>Perform extra initializations</summary>
		[JavaFlags(32770)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void InitBlock()
		{
			m_aItemID = -1;
			m_aConfig = new ItemConfig();
			// Default lock status is 3 when no lock type is given.
			m_lockStatus = 3;
			m_bClientCaseSensitive = false;
			m_aClientFileName = null;
			m_dwClientDestID = -1;
			m_bVerifyStatus = false;
			m_nClientFileSize = 0;
			m_bVerifyWithMD5 = false;
			m_aVerifyMD5 = new MD5();
			m_fVerifyDate = 0d;
			m_bUpdateStatus = false;
			m_fUpdateFileDate = 0d;
			m_bDeltasOk = false;
			m_bGetKeywords = false;
		}
	}
}
