/*
 * Wraps one underlying server object, m_impl, behind a .NET-style API. The constructors either
 * create that object or adopt one, and almost every method and property forwards a single call to
 * it. Each forwarded call catches java.lang.Throwable and rethrows the result of Wrapper.Wrap.
 * Results that are server-side objects are turned back into wrapper objects by the matching type's
 * static Wrap; strings, numbers, booleans and arrays pass through unchanged. Arguments of wrapper
 * types reach the underlying call through explicit casts.
 */
using System;

namespace Elrevia.StarTeam
{

	public partial class Server : Elrevia.StarTeam.Util.JSharp.IWrapper
	{

		/// <summary>
		/// The runtime runs this once, before the first instance is created or any static member
		/// such as Wrap is used. So SDKWrapper.Init always precedes every constructor below.
		/// </summary>
		static Server()
		{
			SDKWrapper.Init();
		}

		/// <summary>
		/// Explicit interface implementation, reachable only through an IWrapper reference. It
		/// returns the same object that the implicit conversion operator gives.
		/// </summary>
		object Elrevia.StarTeam.Util.JSharp.IWrapper.Unwrap() {return m_impl;}
		/// <summary>
		/// Every member below dereferences this field, and only the constructors assign it.
		/// </summary>
		private com.quavavio.starteam.Server m_impl = null;
		
		/// <summary>
		/// Stores the given reference as-is, including null; use Wrap when the value may be null.
		/// </summary>
		public Server(com.quavavio.starteam.Server impl)
		{
			m_impl = impl;
		}

		/// <summary>
		/// Null in gives null out rather than a wrapper around null. Each non-null call builds a
		/// new Server, so wrapping the same impl twice gives two distinct wrapper objects.
		/// </summary>
		public static Server Wrap(com.quavavio.starteam.Server impl)
		{
			if (impl != null)
			{
				return new Server(impl);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Builds a new underlying server from address and port. The overloads below add an
		/// encryption algorithm, the compressionLevel flag and a protocol value.
		/// </summary>
		public Server(string address, int port)
		{
			m_impl = new com.quavavio.starteam.Server(address, port);
		}

		public Server(string address, int port, EncryptionAlgorithm algorithmID, bool compressionLevel)
		{
			// The wrapper EncryptionAlgorithm is converted to the underlying enumeration by
			// explicit cast before the call.
			m_impl = new com.quavavio.starteam.Server(address, port, (com.quavavio.starteam.vts.comm.EncryptionAlgorithm)algorithmID, compressionLevel);
		}

		public Server(string address, int port, EncryptionAlgorithm algorithmID, bool compressionLevel, int protocol)
		{
			m_impl = new com.quavavio.starteam.Server(address, port, (com.quavavio.starteam.vts.comm.EncryptionAlgorithm)algorithmID, compressionLevel, protocol);
		}

		public Server(ServerInfo info)
		{
			// The explicit cast unwraps info into the underlying ServerInfo, which supplies host,
			// encryption, compression and connection type unchanged.
			com.quavavio.starteam.ServerInfo impl = (com.quavavio.starteam.ServerInfo)info;
			// The endpoint arrives as a string and is parsed here as the port, so "1234" becomes
			// 1234. Integer.parseInt throws for an endpoint that is not a decimal integer, and
			// this line has no try block around it.
			m_impl = new com.quavavio.starteam.Server(impl.getHost(), java.lang.Integer.parseInt(impl.getEndpoint()), impl.getEncryption(), impl.isCompression(), impl.getConnectionType());
		}

		/// <summary>
		/// ToString, Equals and GetHashCode all defer to m_impl, which keeps the hash code
		/// consistent with equality.
		/// </summary>
		public override string ToString() {return m_impl.ToString();}
		/// <summary>
		/// A null obj, or one that is not a Server, gives false. Otherwise the other wrapper is
		/// unwrapped through the implicit operator and compared with m_impl.Equals.
		/// </summary>
		public override bool Equals(Object obj) {Server that = obj as Server; return that != null && m_impl.Equals((com.quavavio.starteam.Server)that);}
		public override int GetHashCode() {return m_impl.GetHashCode();}
		/// <summary>
		/// Lets a Server be passed wherever the underlying type is expected. A null wrapper
		/// converts to null instead of throwing.
		/// </summary>
		public static implicit operator com.quavavio.starteam.Server(Server arg) {return arg != null ? arg.m_impl : null;}

		/// <summary>
		/// Forwards directly, like HandleEvents below. This wrapper adds no locking or state of its
		/// own between the two calls.
		/// </summary>
		public virtual void InterruptHandleEvents()
		{
			try
			{
				m_impl.interruptHandleEvents();
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		public virtual void HandleEvents()
		{
			try
			{
				m_impl.handleEvents();
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		public virtual void DisableMPX()
		{
			try
			{
				m_impl.disableMPX();
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		public virtual void PingMPXServer()
		{
			try
			{
				m_impl.pingMPXServer();
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		/// <summary>
		/// The three EnableMPX overloads pick the underlying enableMPX by argument: a profile
		/// unwrapped by cast, a profile name, or nothing.
		/// </summary>
		public virtual void EnableMPX(EventHandlerProfile profile)
		{
			try
			{
				m_impl.enableMPX((com.quavavio.starteam.EventHandlerProfile)profile);
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		public virtual void EnableMPX(string strProfileName)
		{
			try
			{
				m_impl.enableMPX(strProfileName);
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		public virtual void EnableMPX()
		{
			try
			{
				m_impl.enableMPX();
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		public virtual EventHandlerInfo GetEventHandlerInfo(string eventHandlerInfoName)
		{
			try
			{
				// Looks the info up by name and re-wraps the underlying result with
				// EventHandlerInfo.Wrap.
				return EventHandlerInfo.Wrap(m_impl.getEventHandlerInfo(eventHandlerInfoName));
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		public virtual void SetForeignPasswordExplicit(string configPath, int type, string password)
		{
			try
			{
				// type and password go through unchanged; this wrapper does no validation.
				m_impl.setForeignPasswordExplicit(configPath, type, password);
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		/// <summary>
		/// Type here resolves to this namespace's Type, not System.Type, because names in the
		/// enclosing namespace win over using directives. It is unwrapped by cast, pub is passed
		/// as-is, and GetFilterList below follows the same steps with FilterCollection.
		/// </summary>
		public virtual QueryCollection GetQueryList(Type type, bool pub)
		{
			try
			{
				return QueryCollection.Wrap(m_impl.getQueryList((com.quavavio.starteam.Type)type,pub));
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		public virtual FilterCollection GetFilterList(Type type, bool pub)
		{
			try
			{
				return FilterCollection.Wrap(m_impl.getFilterList((com.quavavio.starteam.Type)type,pub));
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		public virtual void SendMailWithAttachments(View view, int[] to, int[] cc, int[] bcc, string subject, string body, EmailAttachmentCollection attachments)
		{
			try
			{
				// The attachments collection is converted by explicit cast to an underlying
				// EmailAttachment array. The recipient arrays to, cc and bcc pass through as plain
				// int arrays. SendMailFromView below makes the same call without attachments.
				m_impl.sendMailWithAttachments((com.quavavio.starteam.View)view,to,cc,bcc,subject,body,(com.quavavio.starteam.EmailAttachment[])attachments);
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		public virtual void SendMailFromView(View view, int[] to, int[] cc, int[] bcc, string subject, string body)
		{
			try
			{
				m_impl.sendMailFromView((com.quavavio.starteam.View)view,to,cc,bcc,subject,body);
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		public virtual bool Ping()
		{
			try
			{
				// A failure that surfaces as a throwable is rethrown through Wrapper.Wrap rather
				// than reported as false.
				return m_impl.ping();
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		/// <summary>
		/// Two overloads pick the underlying reconnect with or without a password.
		/// </summary>
		public virtual void Reconnect(string password)
		{
			try
			{
				m_impl.reconnect(password);
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		public virtual void Reconnect()
		{
			try
			{
				m_impl.reconnect();
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		public virtual int LogOnWithClientContext(string logOnName, string password, ClientContext context)
		{
			try
			{
				// The three log-on variants differ only in what comes with the name and password.
				// One takes a ClientContext and one a workstation GUID, each unwrapped by explicit
				// cast; the third takes neither. The int result is returned untouched.
				return m_impl.logOnWithClientContext(logOnName,password,(com.quavavio.starteam.ClientContext)context);
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		public virtual int LogOnForWorkstation(string logOnName, string password, Elrevia.StarTeam.Util.GUID workStationID)
		{
			try
			{
				return m_impl.logOnForWorkstation(logOnName,password,(com.quavavio.util.GUID)workStationID);
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		public virtual int LogOn(string logOnName, string password)
		{
			try
			{
				return m_impl.logOn(logOnName,password);
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		/// <summary>
		/// Disconnect and Connect each forward one call. This wrapper enforces no order between
		/// Connect, the log-on methods and Disconnect.
		/// </summary>
		public virtual void Disconnect()
		{
			try
			{
				m_impl.disconnect();
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		public virtual void Connect()
		{
			try
			{
				m_impl.connect();
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		public virtual bool HasProductCode(int code)
		{
			try
			{
				return m_impl.hasProductCode(code);
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		public virtual Group GetGroup(int groupID)
		{
			try
			{
				// Lookups by id or name, here and for users and types below, return the underlying
				// result re-wrapped with the matching static Wrap.
				return Group.Wrap(m_impl.getGroup(groupID));
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		public virtual User GetUser(int userID)
		{
			try
			{
				return User.Wrap(m_impl.getUser(userID));
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		public virtual Type TypeForClassID(int classID)
		{
			try
			{
				return Type.Wrap(m_impl.typeForClassID(classID));
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		public virtual Type TypeForName(string typeName)
		{
			try
			{
				return Type.Wrap(m_impl.typeForName(typeName));
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		public virtual bool IsTypeSupported(string typeName)
		{
			try
			{
				return m_impl.isTypeSupported(typeName);
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		/// <summary>
		/// The Refresh and Discard methods for groups, accounts, users and types each forward one
		/// argument-free call. The IsRefresh…Required properties further down read flags from the
		/// same underlying object.
		/// </summary>
		public virtual void RefreshGroups()
		{
			try
			{
				m_impl.refreshGroups();
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		public virtual void DiscardGroups()
		{
			try
			{
				m_impl.discardGroups();
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		public virtual void DiscardAccounts()
		{
			try
			{
				m_impl.discardAccounts();
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		public virtual void RefreshAccounts()
		{
			try
			{
				m_impl.refreshAccounts();
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		public virtual void DiscardUsers()
		{
			try
			{
				m_impl.discardUsers();
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		public virtual void RefreshUsers()
		{
			try
			{
				m_impl.refreshUsers();
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		public virtual UserCollection FetchEmailUsers()
		{
			try
			{
				// FetchEmailUsers, Users and ActiveUsers all return UserCollection.Wrap of the
				// underlying result.
				return UserCollection.Wrap(m_impl.fetchEmailUsers());
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		public virtual void DiscardTypes()
		{
			try
			{
				m_impl.discardTypes();
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		public virtual void RefreshTypes()
		{
			try
			{
				m_impl.refreshTypes();
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		public virtual LinkCollection FindLinks(Item item)
		{
			try
			{
				// The wrapper Item is unwrapped by cast before the search, and the result is
				// re-wrapped as a LinkCollection.
				return LinkCollection.Wrap(m_impl.findLinks((com.quavavio.starteam.Item)item));
			}
			catch (java.lang.Throwable __ex)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
			}
		}

		
		/// <summary>
		/// Nothing is cached in this class. Each property read, like this one, calls m_impl again
		/// and wraps whatever comes back.
		/// </summary>
		public GroupCollection Groups
		{
			get
			{
				try
				{
					return GroupCollection.Wrap(m_impl.getGroups());
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public Elrevia.StarTeam.Util.GUID RepositoryID
		{
			get
			{
				try
				{
					return Elrevia.StarTeam.Util.GUID.Wrap(m_impl.getRepositoryID());
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public ServerAdministration Administration
		{
			get
			{
				try
				{
					return ServerAdministration.Wrap(m_impl.getAdministration());
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public bool IsRefreshGroupsRequired
		{
			get
			{
				try
				{
					return m_impl.isRefreshGroupsRequired();
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public int CommandCount
		{
			get
			{
				try
				{
					return m_impl.getCommandCount();
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public string[] EventHandlerInfoNames
		{
			get
			{
				try
				{
					// The array is returned as received, and this wrapper makes no copy;
					// ProductCodes below does the same.
					return m_impl.getEventHandlerInfoNames();
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public bool IsMPXEnabled
		{
			get
			{
				try
				{
					return m_impl.isMPXEnabled();
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public bool IsConnected
		{
			get
			{
				try
				{
					return m_impl.isConnected();
				}
				catch (java.lang.Throwable __ex)
				{
					// Exceptions from status checks such as this one are also rethrown through
					// Wrapper.Wrap, so a read can throw rather than return false.
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public PropertyNames PropertyNames
		{
			get
			{
				try
				{
					return Elrevia.StarTeam.PropertyNames.Wrap(m_impl.getPropertyNames());
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public ClientContext ClientContext
		{
			get
			{
				try
				{
					return Elrevia.StarTeam.ClientContext.Wrap(m_impl.getClientContext());
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public int AutoReconnectWait
		{
			get
			{
				try
				{
					return m_impl.getAutoReconnectWait();
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
			// The value goes through unchecked; this wrapper imposes no range. The same holds for
			// the other setters below.
			set
			{
				try
				{
					m_impl.setAutoReconnectWait(value);
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public EncryptionAlgorithm EncryptionAlgorithm
		{
			get
			{
				try
				{
					// EncryptionAlgorithm and RequiredEncryptionLevel both re-wrap the underlying
					// value with EncryptionAlgorithm.Wrap, the reverse of the cast used in the
					// constructors.
					return Elrevia.StarTeam.EncryptionAlgorithm.Wrap(m_impl.getEncryptionAlgorithm());
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public MyUserAccount MyUserAccount
		{
			get
			{
				try
				{
					return Elrevia.StarTeam.MyUserAccount.Wrap(m_impl.getMyUserAccount());
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public int Protocol
		{
			get
			{
				try
				{
					return m_impl.getProtocol();
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public string ServerBuild
		{
			get
			{
				try
				{
					return m_impl.getServerBuild();
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public string ServerBuildDescription
		{
			get
			{
				try
				{
					return m_impl.getServerBuildDescription();
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public UserCollection Users
		{
			get
			{
				try
				{
					return UserCollection.Wrap(m_impl.getUsers());
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public TypeNames TypeNames
		{
			get
			{
				try
				{
					return Elrevia.StarTeam.TypeNames.Wrap(m_impl.getTypeNames());
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public bool HasProductCodeInformation
		{
			get
			{
				try
				{
					return m_impl.hasProductCodeInformation();
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public int MPXMessageCount
		{
			get
			{
				try
				{
					return m_impl.getMPXMessageCount();
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public EncryptionAlgorithm RequiredEncryptionLevel
		{
			get
			{
				try
				{
					return Elrevia.StarTeam.EncryptionAlgorithm.Wrap(m_impl.getRequiredEncryptionLevel());
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public bool IsMPXResponding
		{
			get
			{
				try
				{
					return m_impl.isMPXResponding();
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public Project ForeignPassword
		{
			// Write-only, with no getter. The assigned Project is unwrapped by cast and handed to
			// setForeignPassword.
			set
			{
				try
				{
					m_impl.setForeignPassword((com.quavavio.starteam.Project)value);
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public short RevisionLevel
		{
			get
			{
				try
				{
					// Returns the short from getRevisionLevel with no widening or conversion.
					return m_impl.getRevisionLevel();
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public bool IsAutoReconnectEnabled
		{
			get
			{
				try
				{
					return m_impl.isAutoReconnectEnabled();
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
			// Forwards the flag unchanged. This class keeps no copy of it, so the getter always
			// reflects the underlying object.
			set
			{
				try
				{
					m_impl.setAutoReconnectEnabled(value);
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public int Port
		{
			get
			{
				try
				{
					return m_impl.getPort();
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public bool IsKeepAlive
		{
			get
			{
				try
				{
					return m_impl.isKeepAlive();
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
			// Keep-alive on/off and KeepAliveInterval are separate underlying settings, each set
			// by its own forwarded call.
			set
			{
				try
				{
					m_impl.setKeepAlive(value);
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public bool IsLoggedOn
		{
			get
			{
				try
				{
					return m_impl.isLoggedOn();
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public int AutoReconnectAttempts
		{
			get
			{
				try
				{
					return m_impl.getAutoReconnectAttempts();
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
			// The attempt count passes through as given, and no retry logic lives in this wrapper.
			set
			{
				try
				{
					m_impl.setAutoReconnectAttempts(value);
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public bool IsRefreshUsersRequired
		{
			get
			{
				try
				{
					return m_impl.isRefreshUsersRequired();
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public ProjectCollection Projects
		{
			get
			{
				try
				{
					return ProjectCollection.Wrap(m_impl.getProjects());
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public bool IsCompressed
		{
			get
			{
				try
				{
					return m_impl.isCompressed();
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public UserCollection ActiveUsers
		{
			get
			{
				try
				{
					return UserCollection.Wrap(m_impl.getActiveUsers());
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public bool IsMPXAvailable
		{
			get
			{
				try
				{
					return m_impl.isMPXAvailable();
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public SupportedFeatures SupportedFeatures
		{
			get
			{
				try
				{
					return Elrevia.StarTeam.SupportedFeatures.Wrap(m_impl.getSupportedFeatures());
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public bool IsMailAvailable
		{
			get
			{
				try
				{
					return m_impl.isMailAvailable();
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public PropertyEnums PropertyEnums
		{
			get
			{
				try
				{
					return Elrevia.StarTeam.PropertyEnums.Wrap(m_impl.getPropertyEnums());
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public GroupCollection ActiveGroups
		{
			get
			{
				try
				{
					return GroupCollection.Wrap(m_impl.getActiveGroups());
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public bool IsRefreshTypesRequired
		{
			get
			{
				try
				{
					return m_impl.isRefreshTypesRequired();
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public int KeepAliveInterval
		{
			get
			{
				try
				{
					return m_impl.getKeepAliveInterval();
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
			set
			{
				try
				{
					m_impl.setKeepAliveInterval(value);
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public bool IsRefreshAccountsRequired
		{
			get
			{
				try
				{
					return m_impl.isRefreshAccountsRequired();
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public int[] ProductCodes
		{
			get
			{
				try
				{
					// Returns the whole code array, while HasProductCode above asks about one
					// code.
					return m_impl.getProductCodes();
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public TypeCollection Types
		{
			get
			{
				try
				{
					return TypeCollection.Wrap(m_impl.getTypes());
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public string CommandAPIRevisionLevel
		{
			get
			{
				try
				{
					return m_impl.getCommandAPIRevisionLevel();
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public string Address
		{
			get
			{
				try
				{
					// Address and Port are read back from the underlying object. This class does
					// not keep the constructor arguments, only m_impl.
					return m_impl.getAddress();
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		
		public ServerSession Session
		{
			get
			{
				try
				{
					// Unlike the other object-valued members, this one calls no static Wrap. Each
					// read constructs a new ServerSessionAdapter around the current underlying
					// session, so two reads give two adapter instances.
					return new ServerSessionAdapter(m_impl.getSession());
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}
	}
}
