/*
 * Exposes a server's configuration settings to .NET code by holding one Java configuration object
 * and sending every read, write and method call to it. Wrap or the public constructor builds the
 * holder. The implicit conversion and IWrapper.Unwrap hand the Java object back, and Equals and
 * GetHashCode defer to it, so two holders of one Java object compare equal. The type initializer
 * runs SDKWrapper.Init before any member, static or instance, is first used. Integer codes for
 * database types, protocols and notification kinds are published as static properties, while
 * settings are neither cached nor checked here.
 */
using System;
using Elrevia.StarTeam.Util.JSharp;

namespace Elrevia.StarTeam
{
	/// <summary>
	/// This wraps one com.quavavio.starteam.ServerConfiguration. Every instance member forwards to
	/// it and rethrows any java.lang.Throwable as a .NET Exception through Wrapper.Wrap. Callers
	/// therefore only need to catch System.Exception.
	/// </summary>
	public class ServerConfiguration : IWrapper
	{
	
		/// <summary>
		/// C# runs this type initializer once, before the first instance is created or any static
		/// member is read, including the code properties below. So SDKWrapper.Init always runs
		/// before the first call into the Java object.
		/// </summary>
		static ServerConfiguration()
		{
			SDKWrapper.Init();
		}

		#region WRAPPER SUPPORT
		/// <summary>
		/// The wrapped Java configuration, which every instance member reads or writes through. The
		/// wrapper keeps no copy of its settings. It is set only by the constructor, and members
		/// that dereference it need it to be non-null.
		/// </summary>
		private com.quavavio.starteam.ServerConfiguration m_impl = null;

		/// <summary>
		/// Implemented explicitly, so Unwrap can only be reached through an IWrapper reference. It
		/// returns the same Java object that the implicit conversion yields.
		/// </summary>
		object IWrapper.Unwrap() 
		{ 
			return m_impl; 
		}

		/// <summary>
		/// The text comes from the Java object's own toString, and the wrapper adds nothing to it.
		/// </summary>
		public override String ToString() { return m_impl.ToString(); }
		/// <summary>
		/// Equality is that of the wrapped Java objects. A ServerConfiguration argument is reduced
		/// to its Java object and compared through that object's Equals, while null or any other
		/// type, raw Java configurations included, gives false.
		/// </summary>
		public override bool Equals( Object obj ) 
		{
			ServerConfiguration other = obj as ServerConfiguration;
			// The cast goes through the implicit operator below, so it yields other.m_impl rather
			// than the wrapper itself.
			return (other != null) && ((object)m_impl).Equals((com.quavavio.starteam.ServerConfiguration)other);
		}
		/// <summary>
		/// Hashes the Java object to match Equals, so two wrappers around one Java object produce
		/// the same hash.
		/// </summary>
		public override int GetHashCode() { return ((object)m_impl).GetHashCode(); }
		
		/// <summary>
		/// Lets a wrapper be passed wherever the Java type is expected without an explicit cast. A
		/// null wrapper converts to null instead of throwing.
		/// </summary>
		public static implicit operator com.quavavio.starteam.ServerConfiguration(ServerConfiguration arg)
		{
			return (arg != null) ? arg.m_impl : null;
		}

		/// <summary>
		/// Stores impl as given, with no null check. Wrap is the route that keeps null as null
		/// instead of building a wrapper around it.
		/// </summary>
		public ServerConfiguration(com.quavavio.starteam.ServerConfiguration impl)
		{
			m_impl = impl;
		}

		/// <summary>
		/// Returns null for a null Java object, so a caller can wrap a possibly-null result and
		/// then test the wrapper for null. Each non-null call builds a new wrapper, which Equals
		/// still treats as equal to earlier wrappers over the same Java object.
		/// </summary>
		public static ServerConfiguration Wrap(com.quavavio.starteam.ServerConfiguration impl)
		{
			return ( impl!=null ) ? new ServerConfiguration(impl) : null;
		}
		#endregion // WRAPPER SUPPORT


		#region Properties

		/// <summary>
		/// The codes are static read-only properties, not const fields, so they cannot appear in
		/// switch case labels or attribute arguments. Database type codes run from 0 to 6, with 0
		/// named as unknown.
		/// </summary>
		public static int DBTYPE_UNKNOWN 
		{
			get
			{
				try { return 0; }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public static int DBTYPE_MSACCESS 
		{
			get
			{
				try { return 1; }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public static int DBTYPE_SQLSERVER 
		{
			get
			{
				try { return 2; }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public static int DBTYPE_ORACLE 
		{
			get
			{
				try { return 3; }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public static int DBTYPE_SYBASE 
		{
			get
			{
				try { return 4; }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public static int DBTYPE_INFORMIX 
		{
			get
			{
				try { return 5; }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public static int DBTYPE_DB2 
		{
			get
			{
				try { return 6; }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		/// <summary>
		/// Protocol codes run from 1 to 7 with no zero entry, unlike the database codes, so 0 is
		/// not one of the listed protocols.
		/// </summary>
		public static int PROTOCOL_LRPC 
		{
			get
			{
				try { return 1; }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public static int PROTOCOL_NETBIOS 
		{
			get
			{
				try { return 2; }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public static int PROTOCOL_IPX 
		{
			get
			{
				try { return 3; }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public static int PROTOCOL_NAMED_PIPE 
		{
			get
			{
				try { return 4; }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public static int PROTOCOL_TCP_IP_RPC 
		{
			get
			{
				try { return 5; }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public static int PROTOCOL_TCP_IP_SOCKETS 
		{
			get
			{
				try { return 6; }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public static int PROTOCOL_TCP_IP_SOCKETS_XML 
		{
			get
			{
				try { return 7; }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		/// <summary>
		/// Notification codes are 1, 2 and 3. The third is named for both kinds, and its value is
		/// the sum of the first two.
		/// </summary>
		public static int NOTIFICATION_TYPE_SYSTRAY 
		{
			get
			{
				try { return 1; }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public static int NOTIFICATION_TYPE_EMAIL 
		{
			get
			{
				try { return 2; }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public static int NOTIFICATION_TYPE_BOTH 
		{
			get
			{
				try { return 3; }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		#endregion //Properties

		#region Methods
		/// <summary>
		/// Passes the protocol int straight to the Java object without checking it against the
		/// PROTOCOL_ codes. An unlisted number therefore arrives unchanged, and any rejection comes
		/// back from there as a wrapped exception.
		/// </summary>
		public virtual bool IsProtocolAvailable( int protocol )
		{
			try { return m_impl.isProtocolAvailable( protocol );}
			catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
		}




		/// <summary>
		/// Reads the endpoint string recorded for one protocol code. The wrapper neither parses nor
		/// validates it.
		/// </summary>
		public virtual String GetEndPoint( int protocol )
		{
			try { return m_impl.getEndPoint( protocol );}
			catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
		}




		/// <summary>
		/// Writes the endpoint for one protocol code. The int and the string, null included, are
		/// handed over unchanged.
		/// </summary>
		public virtual void SetEndPoint( int protocol, String endpoint )
		{
			try { m_impl.setEndPoint( protocol, endpoint );}
			catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
		}




		/// <summary>
		/// This is a separate Java query from IsProtocolAvailable, and this wrapper does not relate
		/// the two results.
		/// </summary>
		public virtual bool GetEnabled( int protocol )
		{
			try { return m_impl.getEnabled( protocol );}
			catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
		}




		/// <summary>
		/// Sets the flag for a single protocol, so enabling several protocols takes one call per
		/// code.
		/// </summary>
		public virtual void SetEnabled( int protocol, bool enabled )
		{
			try { m_impl.setEnabled( protocol, enabled );}
			catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
		}


		#endregion

		#region Instance Properties
		/// <summary>
		/// Each instance property below is a pass-through pair. The getter returns the Java
		/// getter's result and the setter hands value to the Java setter. Nothing is cached, so a
		/// read after a write shows whatever the Java object now reports.
		/// </summary>
		public String MultiPartDirectory 
		{
			get
			{
				try { return m_impl.getMultiPartDirectory(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setMultiPartDirectory(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public String CacheDirectory 
		{
			get
			{
				try { return m_impl.getCacheDirectory(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setCacheDirectory(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public bool EnableDiagnostics 
		{
			get
			{
				try { return m_impl.getEnableDiagnostics(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setEnableDiagnostics(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		/// <summary>
		/// The port passes through as a plain int. No range check is made here, so any value
		/// reaches the Java object.
		/// </summary>
		public int DirectoryServicePort 
		{
			get
			{
				try { return m_impl.getDirectoryServicePort(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setDirectoryServicePort(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public String DirectoryServiceHost 
		{
			get
			{
				try { return m_impl.getDirectoryServiceHost(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setDirectoryServiceHost(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public bool NoTimeoutNamedLicenses 
		{
			get
			{
				try { return m_impl.getNoTimeoutNamedLicenses(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setNoTimeoutNamedLicenses(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public String LogFile 
		{
			get
			{
				try { return m_impl.getLogFile(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setLogFile(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		/// <summary>
		/// Takes and returns a plain int that is not tied by type to the DBTYPE_ properties, so any
		/// number can be written.
		/// </summary>
		public int DBType 
		{
			get
			{
				try { return m_impl.getDBType(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setDBType(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		/// <summary>
		/// The cipher is carried as a string and forwarded as is. The wrapper does not list or
		/// check accepted names.
		/// </summary>
		public String Cipher 
		{
			get
			{
				try { return m_impl.getCipher(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setCipher(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		/// <summary>
		/// Time limits, timeouts and sizes in this class are bare ints. Their units are whatever
		/// the Java object uses, because the wrapper converts nothing.
		/// </summary>
		public int VaultLockTimeLimit 
		{
			get
			{
				try { return m_impl.getVaultLockTimeLimit(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setVaultLockTimeLimit(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public String AttachmentDirectory 
		{
			get
			{
				try { return m_impl.getAttachmentDirectory(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setAttachmentDirectory(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public bool DumpAsserts 
		{
			get
			{
				try { return m_impl.getDumpAsserts(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setDumpAsserts(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		/// <summary>
		/// The day count is forwarded unchanged, and zero or negative values are not filtered here.
		/// </summary>
		public int FileStatusAutoPurgeDays 
		{
			get
			{
				try { return m_impl.getFileStatusAutoPurgeDays(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setFileStatusAutoPurgeDays(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public String ArchiveDirectory 
		{
			get
			{
				try { return m_impl.getArchiveDirectory(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setArchiveDirectory(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public int SMTPPort 
		{
			get
			{
				try { return m_impl.getSMTPPort(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setSMTPPort(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public int VaultCacheMaxSize 
		{
			get
			{
				try { return m_impl.getVaultCacheMaxSize(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setVaultCacheMaxSize(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		/// <summary>
		/// The only instance property that converts types: it exchanges the Java array of IP ranges
		/// for an IPRangeCollection in both directions.
		/// </summary>
		public IPRangeCollection EncryptionRequirements 
		{
			get
			{
				// On each read, IPRangeCollection.Wrap builds the .NET view from the array the
				// Java getter returns.
				try { return IPRangeCollection.Wrap(m_impl.getEncryptionRequirements()); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				// The array cast compiles only through a conversion operator declared on
				// IPRangeCollection. That operator supplies the Java IPRange array handed to the
				// setter.
				try { m_impl.setEncryptionRequirements((com.quavavio.starteam.IPRange[])value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public int LogonTimeout 
		{
			get
			{
				try { return m_impl.getLogonTimeout(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setLogonTimeout(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		/// <summary>
		/// The identifier is a plain string in both directions, and no format is enforced here.
		/// </summary>
		public String ServerGUID 
		{
			get
			{
				try { return m_impl.getServerGUID(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setServerGUID(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public int DBPooledConnections 
		{
			get
			{
				try { return m_impl.getDBPooledConnections(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setDBPooledConnections(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public bool TraceExpensiveOperations 
		{
			get
			{
				try { return m_impl.getTraceExpensiveOperations(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setTraceExpensiveOperations(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public bool DBTransactionsEnabled 
		{
			get
			{
				try { return m_impl.getDBTransactionsEnabled(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setDBTransactionsEnabled(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public bool UsingSecureDirectoryService 
		{
			get
			{
				try { return m_impl.getUsingSecureDirectoryService(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setUsingSecureDirectoryService(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public bool DumpErrors 
		{
			get
			{
				try { return m_impl.getDumpErrors(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setDumpErrors(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public String SMTPAddress 
		{
			get
			{
				try { return m_impl.getSMTPAddress(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setSMTPAddress(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public bool DirectoryServiceEnabled 
		{
			get
			{
				try { return m_impl.getDirectoryServiceEnabled(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setDirectoryServiceEnabled(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		/// <summary>
		/// A plain int; this wrapper does not enforce the NOTIFICATION_TYPE_ codes.
		/// </summary>
		public int NotifyBy 
		{
			get
			{
				try { return m_impl.getNotifyBy(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setNotifyBy(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public String DBDSN 
		{
			get
			{
				try { return m_impl.getDBDSN(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setDBDSN(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public int ForeignRefreshRate 
		{
			get
			{
				try { return m_impl.getForeignRefreshRate(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setForeignRefreshRate(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public bool MailEnabled 
		{
			get
			{
				try { return m_impl.getMailEnabled(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setMailEnabled(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public int ExpensiveOperationMinimum 
		{
			get
			{
				try { return m_impl.getExpensiveOperationMinimum(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setExpensiveOperationMinimum(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public bool AuditsEnabled 
		{
			get
			{
				try { return m_impl.getAuditsEnabled(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setAuditsEnabled(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public bool DBVerifyOnStartup 
		{
			get
			{
				try { return m_impl.getDBVerifyOnStartup(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setDBVerifyOnStartup(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public bool StopServerOnErrors 
		{
			get
			{
				try { return m_impl.getStopServerOnErrors(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setStopServerOnErrors(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		/// <summary>
		/// Like the other timeouts, this is read and written as a raw int with no unit conversion.
		/// </summary>
		public int ReconnectTimeout 
		{
			get
			{
				try { return m_impl.getReconnectTimeout(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setReconnectTimeout(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public int InactivityTimeout 
		{
			get
			{
				try { return m_impl.getInactivityTimeout(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setInactivityTimeout(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public String VaultDirectory 
		{
			get
			{
				try { return m_impl.getVaultDirectory(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setVaultDirectory(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public bool DBAutoRecovery 
		{
			get
			{
				try { return m_impl.getDBAutoRecovery(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setDBAutoRecovery(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		public int AuditsAutoPurgeDays 
		{
			get
			{
				try { return m_impl.getAuditsAutoPurgeDays(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setAuditsAutoPurgeDays(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		/// <summary>
		/// Path strings such as this one are forwarded untouched. The wrapper neither normalizes
		/// separators nor checks that the path exists.
		/// </summary>
		public String RepositoryPath 
		{
			get
			{
				try { return m_impl.getRepositoryPath(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setRepositoryPath(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		/// <summary>
		/// The interval int goes to the Java setter exactly as given.
		/// </summary>
		public int VaultCacheRefreshInterval 
		{
			get
			{
				try { return m_impl.getVaultCacheRefreshInterval(); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
			set
			{
				try { m_impl.setVaultCacheRefreshInterval(value); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		#endregion //Instance Properties
	}
}
