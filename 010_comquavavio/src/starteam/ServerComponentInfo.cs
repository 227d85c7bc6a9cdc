using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using com.quavavio.starteam.vts.comm;
using com.quavavio.util;

namespace com.quavavio.starteam
{
   internal partial class ServerComponentInfo
   {
      static internal GUID AUDIT;
      static internal GUID CHANGEREQUEST;
      static internal GUID FILE;
      static internal GUID GENERIC;
      static internal GUID PROJECT;
      static internal GUID TASK;
      static internal GUID TOPIC;
      static internal GUID USER;
      private GUID m_ID;
      private int m_routingOrdinal;

      /// <summary>
      /// Registers itself with the primary type during construction, so primaryType must not be
      /// null, and the instance is reachable from it before the caller holds it.
      /// </summary>
      internal ServerComponentInfo(GUID id, int ordinal, Type primaryType)
      {
         m_ID = id;
         m_routingOrdinal = ordinal;
         m_primaryType = primaryType;
         primaryType.setComponentInfo(this);
      }

      internal virtual GUID getID()
      {
         return m_ID;
      }

      internal virtual int getRoutingOrdinal()
      {
         return m_routingOrdinal;
      }

      internal virtual Type getPrimaryType()
      {
         return m_primaryType;
      }

      /// <summary>
      /// Produces "displayName, id, ordinal", for example "File, &lt;guid&gt;, 3".
      /// </summary>
      public virtual string debugDump()
      {
         java.lang.StringBuffer buf = new java.lang.StringBuffer(100);
         buf.append(m_primaryType.getDisplayName());
         buf.append(", ");
         buf.append((object)m_ID);
         buf.append(", ");
         buf.append(m_routingOrdinal);
         return buf.ToString();
      }
   }
   
   /// <summary>
   /// The server configuration class contains configuration information for a
   /// single StarTeam server. To retrieve information about a server deployment,
   /// the calling application should retrieve one of the server configuration
   /// objects maintained as children of a server deployment object.
   /// </summary>
   public class ServerConfiguration
   {
      private static string EMPTY;
      public const int DBTYPE_UNKNOWN = 0;
      public const int DBTYPE_MSACCESS = 1;
      public const int DBTYPE_SQLSERVER = 2;
      public const int DBTYPE_ORACLE = 3;
      public const int DBTYPE_SYBASE = 4;
      public const int DBTYPE_INFORMIX = 5;
      public const int DBTYPE_DB2 = 6;
      public const int PROTOCOL_LRPC = 1;
      public const int PROTOCOL_NETBIOS = 2;
      public const int PROTOCOL_IPX = 3;
      public const int PROTOCOL_NAMED_PIPE = 4;
      public const int PROTOCOL_TCP_IP_RPC = 5;
      public const int PROTOCOL_TCP_IP_SOCKETS = 6;
      public const int PROTOCOL_TCP_IP_SOCKETS_XML = 7;
      private const int FIRST_PROTOCOL = 1;
      private const int LAST_PROTOCOL = 7;
      public const int NOTIFICATION_TYPE_SYSTRAY = 1;
      public const int NOTIFICATION_TYPE_EMAIL = 2;
      public const int NOTIFICATION_TYPE_BOTH = 3;
      private const int NOTIFY_EMAIL_FORMAT_PLAINTEXT = 1;
      private const int NOTIFY_EMAIL_FORMAT_HTML = 2;

      // --------------------------------------------------------------
      //                        Implementation
      // --------------------------------------------------------------
      /// <summary>
      /// Create a new empty <code>ServerConfiguration</code>. Initialize the
      /// default state of the <code>ServerConfiguration</code>.
      /// </summary>
      internal ServerConfiguration() : base()
      {
         m_dsn = "";
         m_dbType = com.quavavio.starteam.ServerConfiguration.DBTYPE_UNKNOWN;
         m_pooledConnections = 1;
         m_disableTransactions = true;
         m_serverGUID = "";
         m_cipher = "";
         m_repositoryPath = "";
         m_systemLog = "";
         m_enableDiagnostics = true;
         m_logonTimeout = 0;
         m_inactivityTimeout = 0;
         m_reconnectTimeout = 0;
         m_noTimeoutNamedLicenses = false;
         m_vaultDirectory = "";
         m_cacheDirectory = "";
         m_archiveDirectory = "";
         m_multiPartDirectory = "";
         m_lockTimeout = 0;
         m_cacheMax = 0;
         m_cacheRefreshInterval = 0;
         m_syncAutoPurgeDays = 0;
         m_verifyDB = false;
         m_autoRecovery = false;
         m_stopServerOnErrors = false;
         m_foreignRefreshRate = 0;
         m_attachmentDirectory = "";
         m_enableMail = true;
         m_smtpAddress = "";
         m_smtpPort = -1;
         m_NotifyBy = com.quavavio.starteam.ServerConfiguration.NOTIFICATION_TYPE_SYSTRAY;
         m_NotifyEmailFormat = com.quavavio.starteam.ServerConfiguration.NOTIFY_EMAIL_FORMAT_PLAINTEXT;
         m_enableAudit = true;
         m_auditAutoPurgeDays = 0;
         m_bDirectoryEnabled = false;
         m_directoryUrl = "";
         m_directoryPort = -1;
         m_namedOptions = null;     // retrieve as needed
         m_supportsNamedOptions = false;
         m_serverAdmin = null;
         m_bNamedOptionsModified = false;
         m_bUsingSecureLDAP = false;
      }

      /// <summary>
      /// For internal use
      /// </summary>
      public virtual int getDBType()
      {
         return m_dbType;
      }

      /// <summary>
      /// For internal use
      /// </summary>
      public virtual void setDBType(int type)
      {
         m_dbType = type;
      }

      /// <summary>
      /// Get the name of the Server's ODBC source for the metadata
      /// repository.
      /// </summary>
      public virtual string getDBDSN()
      {
         return m_dsn;
      }

      /// <summary>
      /// Set the name of the Server's ODBC source for the metadata
      /// repository
      /// </summary>
      public virtual void setDBDSN(string dsn)
      {
         m_dsn = dsn;
      }

      /// <summary>
      /// Get the number of database connection that the Server should
      /// maintain.
      /// </summary>
      public virtual int getDBPooledConnections()
      {
         return m_pooledConnections;
      }

      /// <summary>
      /// Set the number of database connections that the Server should
      /// maintain.
      /// </summary>
      public virtual void setDBPooledConnections(int connections)
      {
         m_pooledConnections = connections;
      }

      /// <summary>
      /// Get a flag controlling the use of database transactions by
      /// the server.  When enabled, the server will use database
      /// transactions for certain modification operations in order to
      /// prevent corruption in the case of failures.  If not enabled,
      /// the server skips all database transaction processing.
      /// </summary>
      public virtual bool getDBTransactionsEnabled()
      {
         bool flip = true;
         // The stored field holds "disabled", so XOR with true inverts it: a stored true returns
         // false, and a stored false returns true.
         return m_disableTransactions ^ flip;
      }

      /// <summary>
      /// Set a flag controlling the use of database transactions by
      /// the server.  When enabled, the server will use database
      /// transactions for certain modification operations in order to
      /// prevent corruption in the case of failures.  If not enabled,
      /// the server skips all database transaction processing.
      /// </summary>
      public virtual void setDBTransactionsEnabled(bool enabled)
      {
         bool flip = true;
         // Stored inverted to match the field that readGuts and writeGuts exchange: passing true
         // stores false.
         m_disableTransactions = enabled ^ flip;
      }

      /// <summary>
      /// Get the globaliy-unique identifier of the server.
      /// </summary>
      public virtual string getServerGUID()
      {
         return m_serverGUID;
      }

      /// <summary>
      /// Set the globaliy-unique identifier of the server.
      /// </summary>
      public virtual void setServerGUID(string guid)
      {
         m_serverGUID = guid;
      }

      /// <summary>
      /// Get the server's cipher.
      /// </summary>
      public virtual string getCipher()
      {
         return m_cipher;
      }

      /// <summary>
      /// Set the server's cipher.
      /// </summary>
      public virtual void setCipher(string cipher)
      {
         m_cipher = cipher;
      }

      /// <summary>
      /// Get the filename of the server's system log (history) file.
      /// </summary>
      public virtual string getLogFile()
      {
         return m_systemLog;
      }

      /// <summary>
      /// Set the filename of the server's system log (history) file.
      /// </summary>
      public virtual void setLogFile(string systemLog)
      {
         m_systemLog = systemLog;
      }

      /// <summary>
      /// Get the path of the server's repository. This is a logical
      /// path between servers and client -- the actual path on a particular
      /// client computer may differ.
      /// </summary>
      public virtual string getRepositoryPath()
      {
         return m_repositoryPath;
      }

      /// <summary>
      /// Set the path of the server's repository. This is a logical
      /// path between servers and client -- the actual path on a particular
      /// client computer may differ.
      /// </summary>
      public virtual void setRepositoryPath(string path)
      {
         m_repositoryPath = path;
      }

      /// <summary>
      /// Get the flag that controls the server's diagnostics feature.
      /// </summary>
      public virtual bool getEnableDiagnostics()
      {
         return m_enableDiagnostics;
      }

      /// <summary>
      /// Set the flag that controls the server's diagnostics feature.
      /// </summary>
      public virtual void setEnableDiagnostics(bool enable)
      {
         m_enableDiagnostics = enable;
      }

      /// <summary>
      /// Get the logon timeout period in seconds. This is a measure of how
      /// long the server will wait for a client that has started a connection
      /// to complete the logon process.
      /// </summary>
      public virtual int getLogonTimeout()
      {
         return m_logonTimeout;
      }

      /// <summary>
      /// Set the logon timeout period in seconds. This is a measure of how
      /// long the server will wait for a client that has started a connection
      /// to complete the logon process.
      /// </summary>
      public virtual void setLogonTimeout(int seconds)
      {
         m_logonTimeout = seconds;
      }

      /// <summary>
      /// Get the inactivity timeout period in seconds. This is a measure of
      /// how long the server will wait for a client that is already connected
      /// to send a command.
      /// </summary>
      public virtual int getInactivityTimeout()
      {
         return m_inactivityTimeout;
      }

      /// <summary>
      /// Set the inactivity timeout period in seconds. This is a measure of
      /// how long the server will wait for a client that is already connected
      /// to send a command.
      /// </summary>
      public virtual void setInactivityTimeout(int seconds)
      {
         m_inactivityTimeout = seconds;
      }

      /// <summary>
      /// Get the reconnect timeout period in seconds. This is a measure of
      /// how long the server will preserve client state stored in memory when
      /// the connection between the client and server has been lost. Clients
      /// with local work folders can use this feature of the server to reconnect
      /// and continue working as long as they stay within the timeout period.
      /// </summary>
      public virtual int getReconnectTimeout()
      {
         return m_reconnectTimeout;
      }

      /// <summary>
      /// Set the reconnect timeout period in seconds. This is a measure of
      /// how long the server will preserve client state stored in memory when
      /// the connection between the client and server has been lost. Clients
      /// with local work folders can use this feature of the server to reconnect
      /// and continue working as long as they stay within the timeout period.
      /// </summary>
      public virtual void setReconnectTimeout(int seconds)
      {
         m_reconnectTimeout = seconds;
      }

      /// <summary>
      /// Get the flag that controls whether users on this server can connect
      /// using a named Concurrent Access license.
      /// </summary>
      public virtual bool getNoTimeoutNamedLicenses()
      {
         return m_noTimeoutNamedLicenses;
      }

      /// <summary>
      /// Set the flag that controls whether users on this server can connect
      /// using a named Concurrent Access license.
      /// </summary>
      public virtual void setNoTimeoutNamedLicenses(bool enable)
      {
         m_noTimeoutNamedLicenses = enable;
      }

      /// <summary>
      /// Get the logical path to the vault tree over which the server has control.
      /// This is a logical path between servers and client -- the actual path on
      /// a particular client or server computer may differ.
      /// </summary>
      public virtual string getVaultDirectory()
      {
         return m_vaultDirectory;
      }

      /// <summary>
      /// Set the logical path to the vault tree over which the server has control.
      /// This is a logical path between servers and client -- the actual path on
      /// a particular client or server computer may differ.
      /// </summary>
      public virtual void setVaultDirectory(string directory)
      {
         m_vaultDirectory = directory;
      }

      /// <summary>
      /// Get the logical path to the cache directory used by clients connecting
      /// to the server. This is a logical path between servers and client -- the
      /// actual path on a particular client computer may differ.
      /// </summary>
      public virtual string getCacheDirectory()
      {
         return m_cacheDirectory;
      }

      /// <summary>
      /// Set the logical path to the cache directory used by clients connecting
      /// to the server. This is a logical path between servers and client -- the
      /// actual path on a particular client computer may differ.
      /// </summary>
      public virtual void setCacheDirectory(string directory)
      {
         m_cacheDirectory = directory;
      }

      /// <summary>
      /// Get the logical path to the directory used as the current archive area.
      /// This is a logical path between servers and client -- the actual path on
      /// a particular client computer may differ.
      /// </summary>
      public virtual string getArchiveDirectory()
      {
         return m_archiveDirectory;
      }

      /// <summary>
      /// Set the logical path to the directory used as the current archive area.
      /// This is a logical path between servers and client -- the actual path on
      /// a particular client computer may differ.
      /// </summary>
      public virtual void setArchiveDirectory(string directory)
      {
         m_archiveDirectory = directory;
      }

      /// <summary>
      /// Get the logical path to the vault's multi-part file storage area. 
      /// </summary>
      public virtual string getMultiPartDirectory()
      {
         return m_multiPartDirectory;
      }

      /// <summary>
      /// Set the logical path to the vault's multi-part file storage area.
      /// </summary>
      public virtual void setMultiPartDirectory(string directory)
      {
         m_multiPartDirectory = directory;
      }

      /// <summary>
      /// Get the maximum length of time a client can hold a lock on the vault
      /// in seconds. A setting of 0 disables this feature.
      /// </summary>
      public virtual int getVaultLockTimeLimit()
      {
         return m_lockTimeout;
      }

      /// <summary>
      /// Set the maximum length of time a client can hold a lock on the vault
      /// in seconds. A setting of 0 disables this feature.
      /// </summary>
      public virtual void setVaultLockTimeLimit(int seconds)
      {
         m_lockTimeout = seconds;
      }

      /// <summary>
      /// Get the maximum size of the server's vault cache in
      /// megabytes. A setting of 0 inicates there should be
      /// no limit.
      /// </summary>
      public virtual int getVaultCacheMaxSize()
      {
         return m_cacheMax;
      }

      /// <summary>
      /// Set the maximum size of the server's vault cache in
      /// megabytes. A setting of 0 inicates there should be
      /// no limit.
      /// </summary>
      public virtual void setVaultCacheMaxSize(int megs)
      {
         m_cacheMax = megs;
      }

      /// <summary>
      /// Get the number of seconds between checks for modified
      /// files in the vault cache by the vault refresh thread.
      /// </summary>
      public virtual int getVaultCacheRefreshInterval()
      {
         return m_cacheRefreshInterval;
      }

      /// <summary>
      /// Set the number of seconds between checks for modified
      /// files in the vault cache by the vault refresh thread.
      /// </summary>
      public virtual void setVaultCacheRefreshInterval(int seconds)
      {
         m_cacheRefreshInterval = seconds;
      }

      /// <summary>
      /// Get the number of days beyond which file synchronization records
      /// should be purged. Mapped in the UI to the "Keep file sync records
      /// for ... days" control on the Advanced tab.
      /// </summary>
      public virtual int getFileStatusAutoPurgeDays()
      {
         return m_syncAutoPurgeDays;
      }

      /// <summary>
      /// Set the number of days beyond which file synchronization records
      /// should be purged. Mapped in the UI to the "Keep file sync records
      /// for ... days" control on the Advanced tab.
      /// </summary>
      public virtual void setFileStatusAutoPurgeDays(int days)
      {
         m_syncAutoPurgeDays = days;
      }

      /// <summary>
      /// Get a flag that indicates whether the server will verify the
      /// integrity of its database when the server is restarted.
      /// </summary>
      public virtual bool getDBVerifyOnStartup()
      {
         return m_verifyDB;
      }

      /// <summary>
      /// Set a flag that indicates whether the server should verify its database
      /// during the server startup process.
      /// </summary>
      public virtual void setDBVerifyOnStartup(bool verify)
      {
         m_verifyDB = verify;
      }

      /// <summary>
      /// Get a flag that indicates whether the server should recover previously
      /// detected uncorrectable problems in its database upon startup.
      /// </summary>
      public virtual bool getDBAutoRecovery()
      {
         return m_autoRecovery;
      }

      /// <summary>
      /// Set a flag that indicates whether the server should recover previously
      /// detected uncorrectable problems in its database upon startup.
      /// </summary>
      public virtual void setDBAutoRecovery(bool recover)
      {
         m_autoRecovery = recover;
      }

      /// <summary>
      /// Get a flag that indicates whether the server should shut down completely
      /// upon the discovery of uncorrectable errors in its database during
      /// verification.
      /// </summary>
      public virtual bool getStopServerOnErrors()
      {
         return m_stopServerOnErrors;
      }

      /// <summary>
      /// Set a flag that indicates whether the server should shut down completely
      /// upon the discovery of uncorrectable errors in its database during
      /// verification.
      /// </summary>
      public virtual void setStopServerOnErrors(bool stop)
      {
         m_stopServerOnErrors = stop;
      }

      /// <summary>
      /// Get the logical path to the directory used to store note attachment files 
      /// for the server. 
      /// </summary>
      public virtual string getAttachmentDirectory()
      {
         return m_attachmentDirectory;
      }

      /// <summary>
      /// Set the logical path to the directory used to store note attachment files 
      /// for the server. 
      /// </summary>
      public virtual void setAttachmentDirectory(string directory)
      {
         m_attachmentDirectory = directory;
      }

      /// <summary>
      /// Get the number of seconds the server should wait between attempts to refresh
      /// foreign-archive directories. This setting applies only to servers using Elrevia
      /// Multisite to join in a replicated topology.
      /// </summary>
      public virtual int getForeignRefreshRate()
      {
         return m_foreignRefreshRate;
      }

      /// <summary>
      /// Set the number of seconds the server should wait between attempts to refresh
      /// foreign-archive directories. This setting applies only to servers using Elrevia
      /// Multisite to join in a replicated topology.
      /// </summary>
      public virtual void setForeignRefreshRate(int rate)
      {
         m_foreignRefreshRate = rate;
      }

      /// <summary>
      /// Get the flag that controls the server's use of smtp email.
      /// </summary>
      public virtual bool getMailEnabled()
      {
         return m_enableMail;
      }

      /// <summary>
      /// Set the flag that controls the server's use of email.
      /// </summary>
      public virtual void setMailEnabled(bool enable)
      {
         m_enableMail = enable;
      }

      /// <summary>
      /// Get the logical address of the SMTP email server for the StarTeam server.
      /// </summary>
      public virtual string getSMTPAddress()
      {
         return m_smtpAddress;
      }

      /// <summary>
      /// Set the logical address of the SMTP email server for the StarTeam server. 
      /// </summary>
      public virtual void setSMTPAddress(string address)
      {
         m_smtpAddress = address;
      }

      /// <summary>
      /// Get the port number of the SMTP email server for the StarTeam server.
      /// </summary>
      public virtual int getSMTPPort()
      {
         return m_smtpPort;
      }

      /// <summary>
      /// Set the port number of the SMTP email server for the StarTeam server. 
      /// </summary>
      public virtual void setSMTPPort(int port)
      {
         m_smtpPort = port;
      }

      /// <summary>
      /// Get the server's notification method.
      /// </summary>
      public virtual int getNotifyBy()
      {
         return m_NotifyBy;
      }

      /// <summary>
      /// Set the server's notification method.
      /// </summary>
      public virtual void setNotifyBy(int method)
      {
         m_NotifyBy = method;
      }

      /// <summary>
      /// Get the email notification format for a StarTeam server.
      /// </summary>
      private int getNotifyEmailFormat()
      {
         return m_NotifyEmailFormat;
      }

      /// <summary>
      /// Set the email notification format for a StarTeam server.
      /// </summary>
      private void setNotifyEmailFormat(int format)
      {
         m_NotifyEmailFormat = format;
      }

      /// <summary>
      /// Get the directory service enabled flag.
      /// </summary>
      public virtual bool getDirectoryServiceEnabled()
      {
         return m_bDirectoryEnabled;
      }

      /// <summary>
      /// Set the directory service enabled flag.
      /// </summary>
      public virtual void setDirectoryServiceEnabled(bool bEnable)
      {
         m_bDirectoryEnabled = bEnable;
      }

      /// <summary>
      /// Get the directory service host name.
      /// </summary>
      public virtual string getDirectoryServiceHost()
      {
         return m_directoryUrl;
      }

      /// <summary>
      /// Set the directory service host name.
      /// </summary>
      public virtual void setDirectoryServiceHost(string host)
      {
         m_directoryUrl = host;
      }

      /// <summary>
      /// Get the directory service port number.
      /// </summary>
      public virtual int getDirectoryServicePort()
      {
         return m_directoryPort;
      }

      /// <summary>
      /// Set the directory service port number.
      /// </summary>
      public virtual void setDirectoryServicePort(int port)
      {
         m_directoryPort = port;
      }

      /// <summary>
      /// Get whether or not to use a secure LDAP connection when communicating
      /// with the directory service to obtain user information.
      /// </summary>
      public virtual bool getUsingSecureDirectoryService()
      {
         return m_bUsingSecureLDAP;
      }

      /// <summary>
      /// Set whether or not to use a secure LDAP connection when communicating
      /// with the directory service to obtain user information.
      /// </summary>
      public virtual void setUsingSecureDirectoryService(bool useSecureDirectoryService)
      {
         m_bUsingSecureLDAP = useSecureDirectoryService;
      }

      /// <summary>
      /// Get a flag that controls whether or not the server is configured to keep a historyof
      /// user audits that occur on artifacts.
      /// </summary>
      public virtual bool getAuditsEnabled()
      {
         return m_enableAudit;
      }

      /// <summary>
      /// Set a flag that controls whether or not the server is configured to keep a historyof
      /// user audits that occur on artifacts.
      /// </summary>
      public virtual void setAuditsEnabled(bool enable)
      {
         m_enableAudit = enable;
      }

      /// <summary>
      /// Get the number of days beyond which audit records should be automatically purged.
      /// </summary>
      public virtual int getAuditsAutoPurgeDays()
      {
         return m_auditAutoPurgeDays;
      }

      /// <summary>
      /// Set the number of days beyond which audit records should be automatically purged.
      /// </summary>
      public virtual void setAuditsAutoPurgeDays(int days)
      {
         m_auditAutoPurgeDays = days;
      }

      /// <summary>
      /// For advanced users.
      /// </summary>
      public virtual void setEnabled(int protocol, bool enabled)
      {
         ensureAvailable(protocol);
         m_enabled.put(new java.lang.Integer(protocol), new java.lang.Boolean(enabled));
      }

      /// <summary>
      /// For advanced users.
      /// </summary>
      public virtual bool getEnabled(int protocol)
      {
         ensureAvailable(protocol);
         // Unboxing assumes the entry exists. ensureAvailable guarantees the id came from the last
         // read, and readGuts stored a flag for each such id.
         return ((java.lang.Boolean)m_enabled.get(new java.lang.Integer(protocol))).booleanValue();
      }

      /// <summary>
      /// For advanced users.
      /// </summary>
      public virtual void setEndPoint(int protocol, string endpoint)
      {
         ensureAvailable(protocol);
         m_endpoints.put(new java.lang.Integer(protocol), endpoint);
      }

      /// <summary>
      /// For advanced users.
      /// </summary>
      public virtual string getEndPoint(int protocol)
      {
         ensureAvailable(protocol);
         // May return whatever endpoint string the server sent, or the last value given to
         // setEndPoint, including null.
         return (string)m_endpoints.get(new java.lang.Integer(protocol));
      }

      /// <summary>
      /// For advanced users.
      /// </summary>
      public virtual bool isProtocolAvailable(int protocol)
      {
         // Linear scan of the ids from the last read. It is false for every protocol before
         // readGuts has run, or after a read that had no entries.
         for (var i = 0; i < m_ids.Length; i++)
         {
            if (m_ids[i] == protocol)
               return true;
         }
         return false;
      }

      internal static bool isValidProtocol(int protocol)
      {
         // Non-short-circuit & is used on two bools; the result is the same as &&. The range 1..7
         // covers PROTOCOL_LRPC through PROTOCOL_TCP_IP_SOCKETS_XML.
         return protocol >= com.quavavio.starteam.ServerConfiguration.FIRST_PROTOCOL & protocol <= com.quavavio.starteam.ServerConfiguration.LAST_PROTOCOL;
      }

      /// <summary>
      /// Throws IllegalArgumentException for ids outside 1..7, and then for valid ids the server
      /// did not report. The order lets callers tell an unknown constant from an unavailable one.
      /// </summary>
      private void ensureAvailable(int protocol)
      {
         if (isValidProtocol(protocol) == false)
            throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.INVALID_PROTOCOL_FMT, new object[] { new java.lang.Integer(protocol) }));

         if (isProtocolAvailable(protocol) == false)
            throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.PROTOCOL_NOT_AVAILABLE_FMT, new object[] { new java.lang.Integer(protocol) }));
      }

      /// <summary>
      /// Get the list of specifications of where encrypted protocols are required.
      /// The count of elements defines the limit on where encrypted protocols can
      /// be required. Elements can be <code>null</code>, in which case no 
      /// restrictions are placed on encrypted protocol usage.
      /// </summary>
      public virtual IPRange[] getEncryptionRequirements()
      {
         return m_ranges;
      }

      /// <summary>
      /// Set the list of specifications of where encrypted protocols are required.
      /// The count of elements defines the limit on where encrypted protocols can
      /// be required. Elements can be <code>null</code>, in which case no 
      /// restrictions are placed on encrypted protocol usage.
      /// </summary>
      public virtual void setEncryptionRequirements(IPRange[] ranges)
      {
         // A null array is rejected; individual elements are not checked here.
         if (ranges == null)
            com.quavavio.util.Assert.nullArgument("IPRange[]");
         m_ranges = ranges;
      }

      /// <summary>
      /// Read the contents of a configuration object from a command object
      /// that contains configuration data.
      /// This method is not API.
      /// 
      /// </summary>
      /// <exception cref="System.IO.IOException" />
      internal static com.quavavio.starteam.ServerConfiguration read(com.quavavio.starteam.vts.comm.Command cmd)
      {
         var config = new ServerConfiguration();
         config.readGuts(cmd);
         return config;
      }

      /// <summary>
      /// Read the contents of a configuration object from a command object
      /// that contains configuration data.
      /// This method is not API.
      /// 
      /// </summary>
      /// <exception cref="System.IO.IOException" />
      internal virtual void readGuts(com.quavavio.starteam.vts.comm.Command cmd)
      {
         // Fields are read in the exact order writeGuts writes them; the wire format carries no
         // field tags, so reordering, adding or removing a read here without the matching change
         // in writeGuts shifts every later value.
         m_dsn = cmd.readString();
         m_dbType = cmd.readInt();
         m_pooledConnections = cmd.readInt();
         m_disableTransactions = cmd.readBoolean();
         m_serverGUID = cmd.readString();
         m_cipher = cmd.readString();
         m_repositoryPath = cmd.readString();
         m_systemLog = cmd.readString();
         m_enableDiagnostics = cmd.readBoolean();
         m_logonTimeout = cmd.readInt();
         m_inactivityTimeout = cmd.readInt();
         // Optional fields are read only when the peer supports the matching feature level. If the
         // check fails, the field keeps its constructor default, and the next value is read in its
         // place.
         if (cmd.supports((short)100, "1.10"))
            m_reconnectTimeout = cmd.readInt();
         if (cmd.supports((short)100, "1.15"))
            m_noTimeoutNamedLicenses = cmd.readBoolean();
         m_vaultDirectory = cmd.readString();
         m_cacheDirectory = cmd.readString();
         m_archiveDirectory = cmd.readString();
         m_multiPartDirectory = cmd.readString();
         m_lockTimeout = cmd.readInt();
         m_cacheMax = cmd.readInt();
         m_cacheRefreshInterval = cmd.readInt();
         m_syncAutoPurgeDays = cmd.readInt();

         // Revision 57 and later carry the three verification flags as one block. Older peers
         // leave them false.
         if (cmd.getRevisionLevel() >= 57)
         {
            m_verifyDB = cmd.readBoolean();
            m_autoRecovery = cmd.readBoolean();
            m_stopServerOnErrors = cmd.readBoolean();
         }
         
         m_foreignRefreshRate = cmd.readInt();
         m_attachmentDirectory = cmd.readString();
         m_enableMail = cmd.readBoolean();

         // SMTP address and port are present only from revision 63 onward. Otherwise the port
         // stays at the constructor's -1.
         if (cmd.getRevisionLevel() >= 63)
         {
            m_smtpAddress = cmd.readString();
            m_smtpPort = cmd.readInt();
         }

         m_enableAudit = cmd.readBoolean();
         m_auditAutoPurgeDays = cmd.readInt();
         // The web logging values are always read and written back, although no accessor exposes
         // them. They still occupy their slots in the stream.
         m_webLogging = cmd.readBoolean();
         m_webLogginBrief = cmd.readInt();
         m_webLoggingFile = cmd.readString();

         // From revision 66, notify method and email format are read. Older peers keep the systray
         // and plain-text defaults.
         if (cmd.getRevisionLevel() >= 66)
         {
            m_NotifyBy = cmd.readInt();
            m_NotifyEmailFormat = cmd.readInt();
         }

         if (cmd.supports((short)100, "1.11"))
         {
            m_bDirectoryEnabled = cmd.readBoolean();
            m_directoryUrl = cmd.readString();
            m_directoryPort = cmd.readInt();
         }

         if (cmd.supports((short)100, "1.19"))
         {
            m_bUsingSecureLDAP = cmd.readBoolean();
         }

         // The first protocol list is only an array of ids. It is kept so writeGuts can send it
         // back unchanged; the accessors here use only m_ids.
         int count = cmd.readInt();
         m_protocolIDs = new int[count];
         for (var i = 0; i < count; i++)
            m_protocolIDs[i] = cmd.readInt();

         int j;

         // Both tables are rebuilt on every read, so a second read replaces the previous protocols
         // rather than merging with them.
         m_endpoints = new java.util.Hashtable();
         m_enabled = new java.util.Hashtable();
         
         // Each entry is an id, an enabled flag and an endpoint string, keyed by the boxed id. A
         // repeated id adds a second slot to m_ids but overwrites the table entries, so writeGuts
         // then sends the last values twice.
         count = cmd.readInt();
         m_ids = new int[count];
         for (var i = 0; i < count; i++)
         {
            var id = cmd.readInt();
            bool enabled = cmd.readBoolean();
            var endpoint = cmd.readString();
            var key = new java.lang.Integer(id);
            m_ids[i] = id;
            m_enabled.put((object)key, (object)new java.lang.Boolean(enabled));
            m_endpoints.put((object)key, (object)endpoint);
         }

         // Zero ranges gives an empty array, not null, which keeps writeGuts's Length call valid.
         int rangeCount = cmd.readInt();

         m_ranges = new com.quavavio.starteam.IPRange[rangeCount];
         for (j = 0; j < rangeCount; j++)
            m_ranges[j] = com.quavavio.starteam.IPRange.read(cmd);
      }

      /// <summary>
      /// Write the contents of a configuration object to a command object.
      /// This method is not API.
      /// 
      /// </summary>
      /// <exception cref="System.IO.IOException" />
      internal virtual void writeGuts(com.quavavio.starteam.vts.comm.Command cmd)
      {
         cmd.writeString(m_dsn);
         cmd.writeInt(m_dbType);
         cmd.writeInt(m_pooledConnections);
         // The stored flag is the inverse of "transactions enabled", and it is sent as-is, so the
         // wire value is true when transactions are off.
         cmd.writeBoolean(m_disableTransactions);
         cmd.writeString(m_serverGUID);
         cmd.writeString(m_cipher);
         cmd.writeString(m_repositoryPath);
         cmd.writeString(m_systemLog);
         cmd.writeBoolean(m_enableDiagnostics);
         cmd.writeInt(m_logonTimeout);
         cmd.writeInt(m_inactivityTimeout);
         // Each optional field must be guarded by the same condition as in readGuts; otherwise the
         // two sides disagree on the layout.
         if (cmd.supports((short)100, "1.10"))
            cmd.writeInt(m_reconnectTimeout);
         if (cmd.supports((short)100, "1.15"))
            cmd.writeBoolean(m_noTimeoutNamedLicenses);
         cmd.writeString(m_vaultDirectory);
         cmd.writeString(m_cacheDirectory);
         cmd.writeString(m_archiveDirectory);
         cmd.writeString(m_multiPartDirectory);
         cmd.writeInt(m_lockTimeout);
         cmd.writeInt(m_cacheMax);
         cmd.writeInt(m_cacheRefreshInterval);
         cmd.writeInt(m_syncAutoPurgeDays);

         if (cmd.getRevisionLevel() >= 57)
         {
            cmd.writeBoolean(m_verifyDB);
            cmd.writeBoolean(m_autoRecovery);
            cmd.writeBoolean(m_stopServerOnErrors);
         }
         
         cmd.writeInt(m_foreignRefreshRate);
         cmd.writeString(m_attachmentDirectory);
         cmd.writeBoolean(m_enableMail);

         if (cmd.getRevisionLevel() >= 63)
         {
            cmd.writeString(m_smtpAddress);
            cmd.writeInt(m_smtpPort);
         }

         cmd.writeBoolean(m_enableAudit);
         cmd.writeInt(m_auditAutoPurgeDays);
         cmd.writeBoolean(m_webLogging);
         cmd.writeInt(m_webLogginBrief);
         cmd.writeString(m_webLoggingFile);

         if (cmd.getRevisionLevel() >= 66)
         {
            cmd.writeInt(m_NotifyBy);
            cmd.writeInt(m_NotifyEmailFormat);
         }

         if (cmd.supports((short)100, "1.11"))
         {
            cmd.writeBoolean(m_bDirectoryEnabled);
            cmd.writeString(m_directoryUrl);
            cmd.writeInt(m_directoryPort);
         }

         if (cmd.supports((short)100, "1.19"))
         {
            cmd.writeBoolean(m_bUsingSecureLDAP);
         }

         // m_protocolIDs, m_ids, m_ranges and the two tables are set only by readGuts. They must
         // have been filled by a read before this runs, or these accesses fail.
         int count = m_protocolIDs.Length;
         cmd.writeInt(count);
         for (var i = 0; i < count; i++)
            cmd.writeInt(m_protocolIDs[i]);

         int j;

         count = m_ids.Length;
         cmd.writeInt(count);
         for (var i = 0; i < count; i++)
         {
            var id = m_ids[i];
            var key = new java.lang.Integer(id);
            cmd.writeInt(id);
            // The cast assumes every id in m_ids has an entry in m_enabled, which readGuts always
            // ensures and setEnabled preserves.
            cmd.writeBoolean(((java.lang.Boolean)m_enabled.get((object)key)).booleanValue());
            cmd.writeString((string)m_endpoints.get((object)key));
         }

         int rangeCount = m_ranges.Length;
         cmd.writeInt(rangeCount);

         // Every element must be non-null here because writeGuts is called on each one. This holds
         // for ranges from readGuts but not for arrays passed to setEncryptionRequirements.
         for (j = 0; j < rangeCount; j++)
            m_ranges[j].writeGuts(cmd);
      }

      /// <summary>
      /// Get the flag that controls Server Trace functionality.
      /// </summary>
      public virtual bool getTraceExpensiveOperations()
      {
         // When the server lacks named-option support, the getters return fixed defaults and never
         // contact it.
         if (m_supportsNamedOptions)
         {
            string value = (string)getNamedOptions().get((object)TRACE_OPS_NAME);
            // Only the exact string "1" counts as on; "0", a missing entry or any other value
            // reads as off.
            return (com.ms.vjsharp.lang.StringImpl.equals(value, "1") ? 1 : 0) != 0;
         }
         return false;
      }

      /// <summary>
      /// Set the flag that controls Server Trace functionality.
      /// </summary>
      public virtual void setTraceExpensiveOperations(bool bTrace)
      {
         // Setters are silently ignored without named-option support. Otherwise they mark the
         // options as modified so the change can be told apart from values merely fetched.
         if (m_supportsNamedOptions)
         {
            // Stored as "1" or "0", the only forms the matching getter recognises as on or off.
            string value = !bTrace ? "0" : "1";
            getNamedOptions().put((object)TRACE_OPS_NAME, (object)value);
            m_bNamedOptionsModified = true;
         }
      }

      /// <summary>
      /// Get the minimum expensive operation duration for reporting via
      /// the flag that controls Server Trace functionality.
      /// </summary>
      public virtual int getExpensiveOperationMinimum()
      {
         if (m_supportsNamedOptions)
         {
            string value = (string)getNamedOptions().get((object)EXPENSIVE_OP_MIN);
            // An empty string maps to -1, the same value as for no support. A non-numeric value
            // throws from Integer.valueOf.
            return !com.ms.vjsharp.lang.StringImpl.equals(value, "") ? java.lang.Integer.valueOf(value).intValue() : -1;
         }
         return -1;
      }

      /// <summary>
      /// Set the minimum expensive operation duration for reporting via
      /// the flag that controls Server Trace functionality.
      /// </summary>
      public virtual void setExpensiveOperationMinimum(int milliseconds)
      {
         if (m_supportsNamedOptions)
         {
            // Stored as a decimal string, so getExpensiveOperationMinimum parses it back to the
            // same number, for example 250 becomes "250".
            string value = new java.lang.Integer(milliseconds).ToString();
            getNamedOptions().put((object)EXPENSIVE_OP_MIN, (object)value);
            m_bNamedOptionsModified = true;
         }
      }

      /// <summary>
      /// Get the flag that controls logging of asserts.
      /// </summary>
      public virtual bool getDumpAsserts()
      {
         if (m_supportsNamedOptions)
         {
            string value = (string)getNamedOptions().get((object)DUMP_ASSERTS);
            return (com.ms.vjsharp.lang.StringImpl.equals(value, "1") ? 1 : 0) != 0;
         }
         return false;
      }

      /// <summary>
      /// Set the flag that controls logging of asserts.
      /// </summary>
      public virtual void setDumpAsserts(bool bDump)
      {
         if (m_supportsNamedOptions)
         {
            string value = !bDump ? "0" : "1";
            getNamedOptions().put((object)DUMP_ASSERTS, (object)value);
            m_bNamedOptionsModified = true;
         }
      }

      /// <summary>
      /// Get the flag that controls logging of errors.
      /// </summary>
      public virtual bool getDumpErrors()
      {
         if (m_supportsNamedOptions)
         {
            string value = (string)getNamedOptions().get((object)DUMP_ERRORS);
            return (com.ms.vjsharp.lang.StringImpl.equals(value, "1") ? 1 : 0) != 0;
         }
         return false;
      }

      /// <summary>
      /// Set the flag that controls logging of errors.
      /// </summary>
      public virtual void setDumpErrors(bool bDump)
      {
         if (m_supportsNamedOptions)
         {
            string value = !bDump ? "0" : "1";
            getNamedOptions().put((object)DUMP_ERRORS, (object)value);
            m_bNamedOptionsModified = true;
         }
      }

      /// <summary>
      /// Lazily fetches the four named options from the server in one call on first use, then
      /// serves them from the table. It needs m_serverAdmin set before the first call, and the
      /// server's reply is assumed to match names_s index for index.
      /// </summary>
      internal virtual java.util.Hashtable getNamedOptions()
      {
         if (m_namedOptions == null)
         {
            string[] names_s = new string[4]
                                   {
                                     TRACE_OPS_NAME, 
                                     EXPENSIVE_OP_MIN, 
                                     DUMP_ASSERTS, 
                                     DUMP_ERRORS
                                   };
            string[] systemNamedOptionsFromServer = m_serverAdmin.getNamedConfigOptions(names_s);
            m_namedOptions = new java.util.Hashtable();
            for (var index = 0; index < names_s.Length; ++index)
               m_namedOptions.put((object)names_s[index], (object)systemNamedOptionsFromServer[index]);
         }
         return m_namedOptions;
      }

      private int m_dbType;
      private string m_dsn;
      private int m_pooledConnections;
      private bool m_disableTransactions;
      private string m_serverGUID;
      private string m_cipher;
      private string m_repositoryPath;
      private string m_systemLog;
      private bool m_enableDiagnostics;
      private int m_logonTimeout;
      private int m_inactivityTimeout;
      private int m_reconnectTimeout;
      private bool m_noTimeoutNamedLicenses;
      private string m_vaultDirectory;
      private string m_cacheDirectory;
      private string m_archiveDirectory;
      private string m_multiPartDirectory;
      private int m_lockTimeout;
      private int m_cacheMax;
      private int m_cacheRefreshInterval;
      private int m_syncAutoPurgeDays;
      private bool m_verifyDB;
      private bool m_autoRecovery;
      private bool m_stopServerOnErrors;
      private int m_foreignRefreshRate;
      private string m_attachmentDirectory;
      private bool m_enableMail;
      private string m_smtpAddress;
      private int m_smtpPort;
      private int m_NotifyBy;
      private int m_NotifyEmailFormat;
      private bool m_enableAudit;
      private int m_auditAutoPurgeDays;
      private bool m_webLogging;
      private int m_webLogginBrief;
      private string m_webLoggingFile;
      private bool m_bDirectoryEnabled;
      private string m_directoryUrl;
      private int m_directoryPort;
      
      private int[] m_protocolIDs;
      private java.util.Hashtable m_endpoints;
      private java.util.Hashtable m_enabled;

      private int[] m_ids;
      private com.quavavio.starteam.IPRange[] m_ranges;
      internal java.util.Hashtable m_namedOptions;
      internal bool m_supportsNamedOptions;
      internal ServerAdministration m_serverAdmin;
      internal bool m_bNamedOptionsModified;
      internal bool m_bUsingSecureLDAP;
      private static string TRACE_OPS_NAME;
      private static string EXPENSIVE_OP_MIN;
      private static string DUMP_ASSERTS;
      private static string DUMP_ERRORS;
   }
   
   /// <summary>
   /// Control events are tUsed to signal the listener that it needs to take some special
   /// action (such as flushing caches or closing connections) in preparation for 
   /// admnistrative activity (such as a Pack, Verify, or backup).
   /// </summary>
   public class ServerControlEvent : java.util.EventObject
   {
      internal ServerControlEvent(com.quavavio.starteam.Server server)
         : base((object)server)
      {
      }

      /// <summary>
      /// The source passed to the constructor is always a Server, so the cast holds.
      /// </summary>
      public virtual Server getServer()
      {
         return (Server)getSource();
      }

      /// <summary>
      /// Satisfy java implementations that expect toString() to be
      /// implemented.
      /// </summary>
      public override string ToString()
      {
         return "ServerControlEvent()";
      }
   }

   internal class ServerControlEvent_Marshaler : MPXEventMarshalerImpl, MPXServerControlEvent_Marshaler
   {
      private Server m_server;
      private MPXServerControlEvent_Source m_source;
      private java.util.Vector m_listeners;

      public ServerControlEvent_Marshaler(Server server)
         : base(server)
      {
         m_server = null;
         m_source = null;
         m_listeners = new java.util.Vector();
         m_server = server;
         // The server's cache manager is cast to the event source, so it must implement
         // MPXServerControlEvent_Source or construction throws.
         var cacheManager = (MPXServerControlEvent_Source)m_server.getServerCacheManager();
         m_source = cacheManager;
      }

      /// <summary>
      /// Synchronized with removeListener, so registration with the source and starting the queue
      /// happen once, when the first listener arrives.
      /// </summary>
      [MethodImpl(MethodImplOptions.Synchronized)]
      public virtual void addListener(ServerControlListener listener)
      {
         m_listeners.addElement((object)listener);
         // Registers only on the transition from zero to one listener. Later listeners share the
         // existing registration and queue.
         if (m_listeners.size() == 1)
         {
            m_source.addMPXServerControlEventMarshaler((MPXServerControlEvent_Marshaler)this);
            this.getEventQueue().start();
         }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public virtual void removeListener(ServerControlListener listener)
      {
         // Removing from an empty list returns early, so the queue is not stopped and the source
         // is not unregistered a second time.
         if (m_listeners.size() == 0)
            return;
         m_listeners.removeElement((object)listener);
         // Tears down only when the last listener leaves. Removing a listener that was never added
         // still returns early while others remain.
         if (m_listeners.size() != 0)
            return;
         // The queue is stopped before unregistering from the source, the reverse of the order
         // used in addListener.
         this.getEventQueue().stop();
         m_source.removeMPXServerControlEventMarshaler((MPXServerControlEvent_Marshaler)this);
      }

      /// <summary>
      /// Runs on this marshaler's queue: control function 2 (the server is pausing) is reported
      /// as stopped and 1 as started; other functions are not reported.
      /// </summary>
      public virtual void handleMPXServerControlEvent(MPXServerControlEvent controlEvent)
      {
         int controlFunction = controlEvent.getControlFunction();
         if (controlFunction != 1 && controlFunction != 2)
            return;
         object[] listeners;
         lock (this)
         {
            listeners = new object[m_listeners.size()];
            m_listeners.copyInto(listeners);
         }
         ServerControlEvent serverEvent = new ServerControlEvent(m_server);
         for (int i = 0; i < listeners.Length; i++)
         {
            ServerControlListener listener = (ServerControlListener)listeners[i];
            try
            {
               if (controlFunction == 2)
                  listener.serverStopped(serverEvent);
               else
                  listener.serverStarted(serverEvent);
            }
            catch (java.lang.Throwable ex)
            {
               onUncaughtEventHandlerException(ex);
            }
            catch (System.Exception ex)
            {
               onUncaughtEventHandlerException(ex);
            }
         }
      }
   }
}
