/*
 * Serves as the abstract base for one link to a server, where subclasses supply the transport
 * through connect, disconnect, prepareCommand, execCommand and terminateCommand. open() connects
 * and then settles a revision level: new-style levels (100 and up) through a server-params query
 * plus a server connect, otherwise old-style levels through a session-tag query. A table of
 * per-client session entries, keyed by client GUID, holds a name and bytes that gate
 * auto-reconnect and feed the foreign-password command. enableEncryption runs a three-step key
 * exchange and installs the resulting context as both ciphers. ConnectionException wraps socket
 * failures and gathers reconnect errors, and EncryptFactory supplies the encryption context.
 */
using System;
using com.ms.vjsharp.cor;
using com.quavavio.util;
using com.quavavio.starteam;
using com.quavavio.starteam.vts.comm;
using java.io;
using java.util;
using java.lang;

namespace com.quavavio.starteam.vts.comm
{
	internal abstract class Connection
	{
		/// <summary>
		/// Name of the command claimed through usingCommand; null while no command holds the
		/// connection.
		/// </summary>
		private string m_commandInProgress;
		/// <summary>
		/// -1 until open() settles a level; values of 100 or more take the new-style path in
		/// open().
		/// </summary>
		private short m_rev;
		private string m_commandAPIRevision;
		private GUID m_serverGUID;
		private GUID m_clientID;
		private string m_serverBuild;
		private string m_serverDesc;
		private string m_hostName;
		private int m_port;
		private int m_protocol;
		private Server m_server;
		/// <summary>
		/// Reservation count raised by reserve() and lowered by free().
		/// </summary>
		private int m_nCount;
		/// <summary>
		/// 0 means no tag yet; querySessionTag hands back any nonzero tag unchanged instead of
		/// asking the server again.
		/// </summary>
		private int m_SessionTag;
		private bool m_bOpen;
		private bool m_bCompactServerCmds;
		private bool m_bSecured;
		private int m_nClientEncryptID;
		private int m_nServerEncryptID;
		private double m_commandTime;
		private int m_nCommandUserID;
		private Cipher m_encrypter;
		private Cipher m_decrypter;
		private int m_compressionLevel;
		/// <summary>
		/// Config paths whose foreign-password exception has already been notified, each mapped to
		/// a Boolean.
		/// </summary>
		private java.util.Hashtable m_foreignPasswordExceptionNotification;

		[JavaFlags(4)]
		protected internal int m_commandCount;

		private bool m_bAutoReconnectEnabled;
		private int m_AutoReconnectAttempts;
		private int m_AutoReconnectWait;
		/// <summary>
		/// Wall-clock milliseconds until which auto-reconnect is reported off; 0 means no pause.
		/// </summary>
		private long m_AutoReconnectPausedUntil;

		/// <summary>
		/// SessionInfo entries keyed by client GUID.
		/// </summary>
		private java.util.Hashtable m_sessions;

		[JavaThrownExceptions("1;java/io/IOException;")]
		public abstract void connect();

		public abstract void reconnect(GUID clientID);

		public abstract void disconnect();

		[JavaThrownExceptions("1;java/io/IOException;")]
		internal abstract Command prepareCommand(int nFlags, int nKeyID, Cipher pEncrypter, Cipher pDecrypter, GUID aClientID, int nConnectID, int nComponentID, int nCommandID, int serviceID);

		[JavaThrownExceptions("1;java/io/IOException;")]
		public abstract void execCommand(Command aCommand);

		[JavaThrownExceptions("1;java/io/IOException;")]
		public abstract void terminateCommand(Command aCommand);

		[JavaFlags(0)]
		internal Connection(string hostName, int port, int protocol, Server server)
		{
			Connection connection = this;
			connection.m_rev = -1;
			connection.m_commandAPIRevision = "1.0";
			connection.m_serverGUID = null;
			connection.m_clientID = null;
			connection.m_serverBuild = "";
			connection.m_serverDesc = "";
			connection.m_hostName = null;
			connection.m_port = -1;
			connection.m_protocol = -1;
			connection.m_server = null;
			connection.m_nCount = 0;
			connection.m_SessionTag = 0;
			connection.m_bOpen = false;
			connection.m_bCompactServerCmds = false;
			connection.m_bSecured = false;
			connection.m_nClientEncryptID = 0;
			connection.m_nServerEncryptID = 0;
			connection.m_commandTime = 0;
			connection.m_nCommandUserID = -1;
			connection.m_encrypter = null;
			connection.m_decrypter = null;
			connection.m_compressionLevel = 0;
			connection.m_foreignPasswordExceptionNotification = new java.util.Hashtable();
			connection.m_commandCount = 0;
			connection.m_bAutoReconnectEnabled = true;
			connection.m_AutoReconnectAttempts = 1;
			connection.m_AutoReconnectWait = 2;
			connection.m_AutoReconnectPausedUntil = 0L;
			connection.m_sessions = new java.util.Hashtable();
			m_hostName = hostName;
			m_port = port;
			m_protocol = protocol;
			m_server = server;
		}

		public virtual int getCommandCount()
		{
			return m_commandCount;
		}

		[JavaFlags(0)]
		internal virtual string getHostName()
		{
			return m_hostName;
		}

		[JavaFlags(0)]
		internal virtual int getPort()
		{
			return m_port;
		}

		[JavaFlags(0)]
		internal virtual int getProtocol()
		{
			return m_protocol;
		}

		public virtual void usingCommand(string name)
		{
			// Only one command may hold the connection; a second claim before commandNotInUse()
			// raises an internal error.
			if (m_commandInProgress != null)
			{
				Assert.internalError("Connection.usingCommand()");
			}
			m_commandInProgress = name;
		}

		public virtual void commandNotInUse()
		{
			m_commandInProgress = null;
		}

		[JavaFlags(0)]
		internal virtual PropertyEnums getPropertyEnums()
		{
			return getServer().getPropertyEnums();
		}

		[JavaFlags(0)]
		internal virtual bool isNotifiedForeignPasswordException(string sConfigPath)
		{
			java.lang.Boolean aBoolean = ((java.lang.Boolean)m_foreignPasswordExceptionNotification.get(sConfigPath));
			// A config path that was never marked counts as not notified.
			if ((object)aBoolean == null)
			{
				return false;
			}
			return aBoolean.booleanValue();
		}

		[JavaFlags(0)]
		internal virtual void setNotifiedForeignPasswordException(string sConfigPath)
		{
			m_foreignPasswordExceptionNotification.put(sConfigPath, new java.lang.Boolean(true));
		}

		[JavaFlags(0)]
		internal virtual Server getServer()
		{
			return m_server;
		}

		public virtual void setForeignPassword(GUID clientID, string sConfigPath, int type, sbyte[] mangledPwd)
		{
			string s = getSessionName(clientID);
			// A null password falls back to the stored session bytes; getSessionName asserts if
			// this client has no saved name.
			if (mangledPwd == null)
			{
				mangledPwd = getSessionBytes(clientID);
			}
			CmdSetForeignProjectPw aCommand = new CmdSetForeignProjectPw(sConfigPath, s, mangledPwd, type);
			aCommand.execute(this, clientID, 0, 0);
		}

		public virtual Cipher getEncrypter()
		{
			return m_encrypter;
		}

		public virtual void setEncrypter(Cipher cipher)
		{
			m_encrypter = cipher;
		}

		public virtual Cipher getDecrypter()
		{
			return m_decrypter;
		}

		public virtual void setDecrypter(Cipher cipher)
		{
			m_decrypter = cipher;
		}

		public virtual int getServerEncryptID()
		{
			return m_nServerEncryptID;
		}

		public virtual void setServerEncryptID(int id)
		{
			m_nServerEncryptID = id;
		}

		public virtual int getCompressionLevel()
		{
			return m_compressionLevel;
		}

		public virtual void setCompressionLevel(int level)
		{
			m_compressionLevel = level;
		}

		[JavaFlags(0)]
		internal virtual int getSessionTag()
		{
			return m_SessionTag;
		}

		public virtual bool isCompressionRequired()
		{
			return m_bCompactServerCmds;
		}

		public virtual void setCommandTime(double time)
		{
			m_commandTime = time;
		}

		public virtual double getCommandTime()
		{
			return m_commandTime;
		}

		public virtual void setCommandUserID(int nCommandUserID)
		{
			m_nCommandUserID = nCommandUserID;
		}

		public virtual int getCommandUserID()
		{
			return m_nCommandUserID;
		}

		public virtual bool isEncryptionOn()
		{
			int i;
			// True only when both ciphers are set; enableEncryption sets both to the same context.
			if (m_encrypter == null || m_decrypter == null)
			{
				i = 0;
			}
			else
			{
				i = 1;
			}
			return i != 0;
		}

		private void setRevisionLevel(short rev)
		{
			m_rev = rev;
		}

		public virtual short getRevisionLevel()
		{
			return m_rev;
		}

		public virtual GUID getServerGUID()
		{
			return m_serverGUID;
		}

		public virtual GUID getClientGUID()
		{
			return m_clientID;
		}

		public virtual string getServerBuild()
		{
			return m_serverBuild;
		}

		public virtual string getServerBuildDescription()
		{
			return m_serverDesc;
		}

		public virtual string getCommandAPIRevisionLevel()
		{
			return m_commandAPIRevision;
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		[JavaFlags(17)]
		public bool open(GUID wsid, string hostname)
		{
			Connection connection = this;
			connect();
			short[] supportedRevs = SystemRevisionNumbers.getSupportedRevs();

			// The first entry decides the path: if it is 100 or more, new-style negotiation is
			// tried first and old-style is the fallback.
			if (supportedRevs[0] >= 100)
			{
				if (!connection.negotiateNewRevision(wsid, hostname, supportedRevs))
				{
					connection.negotiateOldRevision(supportedRevs);
				}
			}
			else
			{
				connection.negotiateOldRevision(supportedRevs);
			}

			// Reached only when negotiation did not throw, so a failed open leaves m_bOpen false.
			m_bOpen = true;
			return true;
		}

		private bool negotiateNewRevision(GUID wsid, string hostname, short[] revs)
		{
			Connection connection = this;
			for (int i = 0, iEnd_40 = revs.Length; i < iEnd_40; i++)
			{
				short revision = revs[i];
				// Only the first revision of 100 or more is tried; it either returns true or
				// returns false on a ServerException.
				if (revision >= 100)
				{
					try
					{
						// The level stays set even if the commands below fail.
						connection.setRevisionLevel(revision);
						CmdGetServerParams cmdGetServerParams = new CmdGetServerParams();
						cmdGetServerParams.execute(this, null, 0, 0);
						int globalRevisionLevel = cmdGetServerParams.getGlobalRevisionLevel();
						bool serverRevisionListed = false;
						int i2;
						for (i2 = 0; i2 < revs.Length; i2++)
						{
							if (globalRevisionLevel == revs[i2])
							{
								serverRevisionListed = true;
								break;
							}
						}
						// The server's global level must appear among the client's supported
						// revisions, or a RuntimeException names the server build.
						if (!serverRevisionListed)
						{
							string incompatibleSDKFmt = ResIDs.INCOMPATIBLE_SDK_FMT;

							throw new RuntimeException(Res.formatKey(incompatibleSDKFmt,
								new object[1]
								{
									cmdGetServerParams.getServerBuild()
								}));
						}
						string apiRevision = SystemRevisionNumbers.chooseAPIRevision(
							(short)globalRevisionLevel,
							cmdGetServerParams.getCommandAPIRevision());
						CmdServerConnect cmdServerConnect = new CmdServerConnect(wsid, hostname, apiRevision);
						cmdServerConnect.execute(this, null, 0, 0);
						// Client ID, server identity and API revision are stored only after both
						// server commands succeed.
						connection.m_clientID = cmdServerConnect.getClientID();
						connection.m_serverGUID = cmdGetServerParams.getServerGuid();
						connection.m_serverBuild = cmdGetServerParams.getServerBuild();
						connection.m_serverDesc = cmdGetServerParams.getServerBuildDescription();
						connection.m_commandAPIRevision = apiRevision;
						return true;
					}
					catch (ServerException)
					{
						// A ServerException makes open() fall back to old-style levels; any other
						// exception propagates out of open().
						return false;
					}
				}
			}
			return false;
		}

		private void negotiateOldRevision(short[] revs)
		{
			Connection connection = this;
			bool negotiated = false;
			for (int i = 0, iEnd_40 = revs.Length; i < iEnd_40; i++)
			{
				short revision = revs[i];
				// Levels below 100 are tried in list order until one yields a session tag.
				if (revision < 100)
				{
					try
					{
						connection.setRevisionLevel(revision);
						connection.m_SessionTag = querySessionTag(connection.m_SessionTag);
						negotiated = true;
					}
					catch (ServerException e)
					{
						// Error code 7 from CStCoreException moves on to the next level; any other
						// ServerException propagates. With revs {100, 30, 20}, a code 7 at 30
						// leads to a try at 20.
						if (e.getErrorCode() != 7 || !e.getClassName().Equals("CStCoreException"))
							throw e;
						continue;
					}
					break;
				}
			}
			if (!negotiated)
			{
				// Reached when no old-style level was accepted.
				throw new RuntimeException(Res.getString(ResIDs.INCOMPATIBLE_CLIENT));
			}
		}

		public virtual GUID startNewClientSession(ClientContext ctx)
		{
			// Uses the API revision settled by open(); the new client ID is returned and not
			// stored in m_clientID.
			CmdServerConnect cmdServerConnect = new CmdServerConnect(ctx.getWorkStationID(), ctx.getHostName(), getCommandAPIRevisionLevel());
			cmdServerConnect.execute(this, null, 0, 0);
			return cmdServerConnect.getClientID();
		}

		[JavaFlags(16)]
		internal void close()
		{
			disconnect();
			m_bOpen = false;
		}

		public virtual bool isAutoReconnectEnabled()
		{
			if (m_AutoReconnectPausedUntil != 0)
			{
				long l = java.lang.System.currentTimeMillis();
				if (l < m_AutoReconnectPausedUntil)
				{
					return false;
				}
				m_AutoReconnectPausedUntil = 0L;
			}
			return m_bAutoReconnectEnabled;
		}

		public virtual void setAutoReconnectEnabled(bool bEnabled)
		{
			m_bAutoReconnectEnabled = bEnabled;
		}

		public virtual int getAutoReconnectAttempts()
		{
			return m_AutoReconnectAttempts;
		}

		public virtual void setAutoReconnectAttempts(int nAttemptsPerCommand)
		{
			// Clamped to at least 1, so 0 or -5 becomes 1.
			if (nAttemptsPerCommand < 1)
			{
				nAttemptsPerCommand = 1;
			}
			m_AutoReconnectAttempts = nAttemptsPerCommand;
		}

		public virtual int getAutoReconnectWait()
		{
			return m_AutoReconnectWait;
		}

		public virtual void setAutoReconnectWait(int nSeconds)
		{
			// Negative waits are clamped to 0 seconds.
			if (nSeconds < 0)
			{
				nSeconds = 0;
			}
			m_AutoReconnectWait = nSeconds;
		}

		[JavaFlags(0)]
		internal virtual void pauseReconnect(long msec)
		{
			long l = java.lang.System.currentTimeMillis();
			// With msec = 5000, isAutoReconnectEnabled reports false for the next 5 seconds.
			m_AutoReconnectPausedUntil = l + msec;
		}

		[JavaFlags(0)]
		internal virtual bool isAutoReconnect(GUID clientID)
		{
			Connection connection = this;
			int i;
			// All four must hold: the connection is open, auto-reconnect is enabled and not
			// paused, revision/API level is at least 100 / "1.10", and the client's session has
			// both a name and bytes.
			if (m_bOpen && connection.isAutoReconnectEnabled() && SystemRevisionNumbers.equalOrGreater(connection.getRevisionLevel(), connection.getCommandAPIRevisionLevel(), 100, "1.10") && connection.isSessionReady(clientID))
			{
				i = 1;
			}
			else
			{
				i = 0;
			}
			return i != 0;
		}

		[JavaFlags(0)]
		internal virtual void reserve()
		{
			m_nCount++;
		}

		[JavaFlags(0)]
		internal virtual int free()
		{
			// Freeing with no reservation raises an internal error; the return value is the count
			// after the decrement.
			if (m_nCount <= 0)
			{
				Assert.internalError(new StringBuffer().append("Connection.free(), m_nCount=").append(m_nCount).ToString());
			}
			return --m_nCount;
		}

		/// <summary>
		/// Does nothing here; subclasses may override it to react to command failures.
		/// </summary>
		public virtual void onCommandException(java.lang.Exception e)
		{
		}

		[JavaFlags(0)]
		internal virtual int querySessionTag(int tag)
		{
			// A nonzero tag is returned as is; only 0 triggers a CmdGetSessionTag round trip.
			if (tag != 0)
			{
				return tag;
			}
			CmdGetSessionTag cmdGetSessionTag = new CmdGetSessionTag();
			cmdGetSessionTag.execute(this, null, 0, 0);
			return cmdGetSessionTag.getSessionTag();
		}

		public virtual void enableEncryption(int loginID, EncryptionAlgorithm algid, int keyBitCount)
		{
			if (algid == null)
			{
				Assert.internalError("Connection.enableEncryption(), algid=null");
			}
			// The NULL algorithm leaves the ciphers as they were, so encryption stays however it
			// was before.
			if (algid == EncryptionAlgorithm.NULL)
			{
				return;
			}

			EncryptContext context = EncryptFactory.getContext();
			context.beginKeyExchange(algid, keyBitCount);
			int handle = -1;
			// Step A sends the client public key and receives the server public key and a handle
			// that steps B and C reuse.
			CmdKeyExchangeA cmdKeyExchangeA = new CmdKeyExchangeA(loginID, context.exportPublicKeyToCAPI(), algid);
			cmdKeyExchangeA.execute(this, null, 0, 0);
			sbyte[] serverPublicKey = cmdKeyExchangeA.getServerPublicKey();
			handle = cmdKeyExchangeA.getHandle();
			context.importCAPIPublicKey(serverPublicKey);
			context.generateSessionKey();
			// Step B sends the generated session key and receives the server's session key and a
			// hash.
			CmdKeyExchangeB cmdKeyExchangeB = new CmdKeyExchangeB(loginID, handle, context.exportSessionKeyToCAPI());
			cmdKeyExchangeB.execute(this, null, 0, 0);
			sbyte[] serverSessionKey = cmdKeyExchangeB.getServerSessionKey();
			sbyte[] hash = cmdKeyExchangeB.getHash();
			context.importCAPISessionKey(serverSessionKey);
			// A hash that does not validate raises an internal error before step C.
			if (!context.validServerHash(hash))
			{
				Assert.internalError("Connection.enableEncryption()");
			}
			// Step C sends the client hash and receives the server cipher ID.
			CmdKeyExchangeC cmdKeyExchangeC = new CmdKeyExchangeC(loginID, handle, context.getClientHash());
			cmdKeyExchangeC.execute(this, null, 0, 0);
			int serverCipherId = cmdKeyExchangeC.getServerCipherID();
			context.endKeyExchange();
			setServerEncryptID(serverCipherId);
			// The same context serves for both sending and receiving.
			setEncrypter(context);
			setDecrypter(context);
		}

		public virtual void saveSessionInfo(GUID clientID, string name, sbyte[] bytes)
		{
			Connection connection = this;
			Connection.SessionInfo sessionInfo = connection.getSessionInfo(clientID);
			if (sessionInfo == null)
			{
				sessionInfo = new Connection.SessionInfo(this);
			}
			if (name != null)
			{
				sessionInfo.name = name;
			}
			if (bytes != null)
			{
				sessionInfo.bytes = bytes;
			}
			connection.setSessionInfo(clientID, sessionInfo);
		}

		private SessionInfo getSessionInfo(GUID clientID)
		{
			return ((SessionInfo)m_sessions.get(clientID));
		}

		private void setSessionInfo(GUID clientID, SessionInfo info)
		{
			m_sessions.put(clientID, info);
		}

		private bool isSessionReady(GUID clientID)
		{
			Connection connection = this;
			Connection.SessionInfo sessionInfo = connection.getSessionInfo(clientID);
			int i;
			if (sessionInfo == null || sessionInfo.name == null || sessionInfo.bytes == null)
			{
				i = 0;
			}
			else
			{
				i = 1;
			}
			return i != 0;
		}

		[JavaFlags(0)]
		internal virtual string getSessionName(GUID clientID)
		{
			Connection connection = this;
			Connection.SessionInfo sessionInfo = connection.getSessionInfo(clientID);
			if (sessionInfo == null)
			{
				Assert.internalError("Connection.getSessionName(), session=null");
			}
			if (sessionInfo.name == null)
			{
				Assert.internalError("Connection.getSessionName(), name=null");
			}
			return sessionInfo.name;
		}

		[JavaFlags(0)]
		internal virtual sbyte[] getSessionBytes(GUID clientID)
		{
			Connection connection = this;
			Connection.SessionInfo sessionInfo = connection.getSessionInfo(clientID);
			if (sessionInfo == null)
			{
				Assert.internalError("Connection.getSessionBytes(), session=null");
			}
			if (sessionInfo.bytes == null)
			{
				Assert.internalError("Connection.getSessionName(), bytes=null");
			}
			return sessionInfo.bytes;
		}

		[JavaFlags(8)]
		internal static string unmangle(sbyte[] mangledPwd)
		{
			int nBytes = mangledPwd.Length;
			if (nBytes == 0)
			{
				Assert.internalError("UserAccount_Data.unmangle(), nBytes=0");
			}
			int len = (sbyte)(mangledPwd[nBytes - 1] ^ 255);
			// The length must fit before the trailing length byte; otherwise an internal error is
			// raised.
			if (len < 0 || len >= nBytes)
			{
				Assert.internalError(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append("UserAccount_Data.unmangle(), nBytes=").append(nBytes).ToString()).append(", len=").ToString()).append(len).ToString());
			}
			int size = len;
			sbyte[] result = new sbyte[size];
			for (int idx = 0; idx < len; idx++)
			{
				result[idx] = (sbyte)(mangledPwd[idx] ^ len);
			}
			return UTF8.Utf8ToString(result);
		}

		/// <summary>
		/// Holds a client's session name and bytes; both start null and are filled by
		/// saveSessionInfo.
		/// </summary>
		private class SessionInfo
		{
			public string name;
			public sbyte[] bytes;
			private Connection m_connection;

			internal SessionInfo(Connection connection)
			{
				m_connection = connection;
				name = null;
				bytes = null;
			}
		}
	}

	public class ConnectionException : CommandException
	{
		private java.util.Vector m_reconnectExceptions;

		[JavaFlags(8)]
		internal static ConnectionException get(java.lang.Exception e)
		{
			if (e is java.net.SocketException)
			{
				return new ConnectionException((java.net.SocketException)e);
			}
			return null;
		}

		private ConnectionException(java.io.IOException e) : base(e)
		{
			ConnectionException connectionException = this;
			connectionException.m_reconnectExceptions = null;
		}

		public override int getReconnectAttemptCount()
		{
			// 0 until addReconnectException has been called.
			if (m_reconnectExceptions != null)
			{
				return m_reconnectExceptions.size();
			}
			return 0;
		}

		public override IOException[] getReconnectExceptions()
		{
			// Copies the stored errors in the order they were added; the result is an empty array
			// when there are none.
			int i = getReconnectAttemptCount();
			IOException[] ios = new IOException[i];
			if (i > 0)
			{
				for (int idx = 0; idx < i; idx++)
				{
					ios[idx] = (IOException)m_reconnectExceptions.elementAt(idx);
				}
			}
			return ios;
		}

		internal override void addReconnectException(IOException io)
		{
			if (m_reconnectExceptions == null)
			{
				// The list is created lazily on the first added error.
				m_reconnectExceptions = new Vector();
			}
			m_reconnectExceptions.addElement((object)io);
		}
	}

	[JavaFlags(32)]
	internal class EncryptFactory
	{
		[JavaFlags(26)]
		private static string PACKAGE;

		[JavaFlags(24)]
		internal static string CAPI_LIBRARY;

		[JavaThrownExceptions("3;java/lang/IllegalAccessException;java/lang/InstantiationException;java/lang/ClassNotFoundException;")]
		private static EncryptContext createJSAFE()
		{
			Class @class = Class.forName(new StringBuffer().append("com.quavavio.starteam.vts.comm").append(".JSAFEEncryptContext").ToString());
			return (EncryptContext)@class.newInstance();
		}

		[JavaThrownExceptions("3;java/lang/IllegalAccessException;java/lang/InstantiationException;java/lang/ClassNotFoundException;")]
		private static EncryptContext createJCE()
		{
			Class @class = Class.forName(new StringBuffer().append("com.quavavio.starteam.vts.comm").append(".JCEEncryptContext").ToString());
			return (EncryptContext)@class.newInstance();
		}

		private static string generateNoEncrytpionMsg(string err)
		{
			// Any missing system property is shown as "?" in the message.
			string javaVersion = java.lang.System.getProperty("java.version");
			string javaVendor = java.lang.System.getProperty("java.vendor");
			string osName = java.lang.System.getProperty("os.name");
			string osVersion = java.lang.System.getProperty("os.version");
			string formatKey = ResIDs.ENCRYPTION_SUPPORT_NOT_AVAILABLE_FMT;
			int i = 5;
			object[] objects = new object[i];
			objects[0] = ((javaVersion != null) ? javaVersion : "?");
			objects[1] = ((javaVendor != null) ? javaVendor : "?");
			objects[2] = ((osName != null) ? osName : "?");
			objects[3] = ((osVersion != null) ? osVersion : "?");
			objects[4] = err;
			return Res.formatKey(formatKey, objects);
		}

		/// <summary>
		/// The native CAPI context; where its DLL cannot be loaded (no Windows crypto library on
		/// this machine) encryption cannot be had, and the failure names what is missing.
		/// </summary>
		[JavaFlags(8)]
		internal static EncryptContext getContext()
		{
			try
			{
				return new CAPIEncryptContext();
			}
			catch (System.Exception e) when (e is System.DllNotFoundException || e is System.EntryPointNotFoundException || e is System.BadImageFormatException)
			{
				throw new RuntimeException(generateNoEncrytpionMsg(e.Message));
			}
		}

		[JavaFlags(0)]
		internal EncryptFactory()
		{
		}
	}
}
