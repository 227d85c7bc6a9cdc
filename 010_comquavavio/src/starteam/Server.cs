namespace com.quavavio.starteam
{
	using System;
	using System = global::System;
	using System.Runtime.CompilerServices;
	using System.ComponentModel;
	using C1.C1Zip;
	using com.quavavio.starteam.vts.comm;
	using com.quavavio.starteam.vts.pickle;
	using com.quavavio.util;
	using com.ms.vjsharp;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using java.io;
	using java.lang;
	using java.util;
	
	/// <summary> Server information and controls</summary>
	public partial class Server
	{
		///////////////////////////////////////////////////////////////////////
		//////// Class constants
		///////////////////////////////////////////////////////////////////////
		
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PRIVATEMASK | com.ms.vjsharp.cor.JavaFlags.STATIC)]
		private static System.String EMPTY = "";
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PRIVATEMASK | com.ms.vjsharp.cor.JavaFlags.STATIC)]
		private static System.String DOT = ".";
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PRIVATEMASK | com.ms.vjsharp.cor.JavaFlags.STATIC)]
		private static System.String SPACE = " ";
		
		///////////////////////////////////////////////////////////////////////
		//////// Member variables
		///////////////////////////////////////////////////////////////////////
		
		//** Connection variables
		
		private GUID m_repositoryID;
		private System.String m_address;
		private int m_port;
		private Connection m_connection;
		private System.String m_ConnectMPXProfile;
		
		//** Component info
		
		private bool m_componentInfo_Retrieved;
		/// <summary> Key: GUID;  Value: ServerComponentInfo</summary>
		private java.util.Hashtable m_componentInfo;
		
		//** Type info
		
		private Project_CacheRefCollection m_projects;
		private NamedCacheRefCollection m_types;
		private TypeNames m_typeNames;
		/// <summary> Key: Type name;  Value: Type ID</summary>
		private java.util.Hashtable m_destIDCache;
		
		//** "Server Info" info
		
		private SupportedFeatures m_features;
		
		//** Account info {Users & Groups}
		
		private CacheRefCollection m_users;
		private CacheRefCollection m_groups;
		
		//** "Feature" info
		
		private short m_revisionLevel;
		private System.String m_commandAPIRevision;
		
		//** Utility Data
		
		private PropertyNames m_propertyNames;
		private PropertyEnums m_propertyEnums;
		private Implementations m_impl;
		
		//** Administration info {Users & Groups}
		
		private System.String m_endpoint;
		private bool m_groupInfo_Retrieved;
		
		//** Login info
		
		private bool m_loggedOn;
		private com.quavavio.starteam.vts.pickle.LoginInfo m_loginInfo;
		
		//** Connection data
		
		// level of compression (0,..,9)
		private int m_compressionLevel;
		// encryption type
		private EncryptionAlgorithm m_algorithmID;
		
		//** Cache data
		
		private FileSyncCache m_syncCache;
		
		//** Server Administration data
		
		private ServerAdministration m_admin;
		
		//** Miscellaneous data
		
		private java.lang.Boolean m_mailAvailable;
		
		/// <summary> Default connection protocol</summary>
		private const int m_defaultProtocol = 6;
		// protocol number
		private int m_protocol;
		
		// Connection is open
		private bool m_isConnected;
		
		//** Session data
		
		private Server.Session m_session;
		// UserID -> Server.Session
		/// <summary> Key: Integer - User ID;  Value: ServerSession</summary>
		private java.util.Hashtable m_sessions;
		
		/// <summary> Key: Integer - User ID; Value: Hashtable</summary>
		private java.util.Hashtable m_userToViewSessionTable;
		
		// this is a pointer to one of the above hashtables
		// based upon a user context
		/// <summary> Key: Project ID and View ID and View Config.; Value: ViewSession</summary>
		private java.util.Hashtable m_viewSessions;
		
		//** Import mode
		private bool m_importMode;
		
		//** Client Context
		private ClientContext m_clientContext;
		
		private int m_userID;
		
		private java.util.Hashtable m_eventHandlerInfos;
		// Last known product code set for this account
		private int[] m_productCodes;
		// Points to an cache manager object dedicated to this session.
		
		private Server_CacheManager m_serverCacheManager;

		private Thread m_handleEventsThread;
		private bool m_bHandleEvents;
		
		private MPXEventQueue m_eventQueue;
		//**
		private MPXStatus_Marshaler m_MPXStatusMarshaler;
		private ServerControlEvent_Marshaler m_serverControlEventMarshaler;
		private TypeEvent_Marshaler m_typeEventMarshaler;
		private UserEvent_Marshaler m_userEventMarshaler;
		private ProjectEvent_Marshaler m_projectEventMarshaler;
		
		//**
		private Thread m_keepAliveThread;
		private int m_nKeepAliveMinutes;
		
		///////////////////////////////////////////////////////////////////////
		//////// Constructors
		///////////////////////////////////////////////////////////////////////
		
		/// <summary> Constructor</summary>
		/// <param name="address">String IP address or host name string
		/// </param>
		/// <param name="port">Port on which StarTeam Server is running
		/// </param>
		/// <seealso cref="com.quavavio.starteam.vts.comm.EncryptionAlgorithm">
		/// </seealso>
		/// <exception cref="">java.lang.IllegalArgumentException</exception>
		public Server(System.String address, int port)
		{
			initMembers();
			if (address == null)
				Assert.nullArgument("String", "address");
			initialize(address, port, EncryptionAlgorithm.NULL, false, m_defaultProtocol);
		}
		
		/// <summary> Constructor</summary>
		/// <param name="address">String IP address or host name string
		/// </param>
		/// <param name="port">Port on which StarTeam Server is running
		/// </param>
		/// <param name="algorithmID">Desired encryption algorithm
		/// </param>
		/// <param name="compressionLevel">Indicates whether TCP connection should be compressed
		/// </param>
		/// <seealso cref="com.quavavio.starteam.vts.comm.EncryptionAlgorithm">
		/// </seealso>
		/// <exception cref="">java.lang.IllegalArgumentException</exception>
		public Server(System.String address, int port, EncryptionAlgorithm algorithmID, bool compressionLevel)
		{
			initMembers();
			if (address == null)
				Assert.nullArgument("String", "address");
			initialize(address, port, algorithmID, compressionLevel, m_defaultProtocol);
		}
		
		/// <summary> Constructor</summary>
		/// <param name="address">String IP address or host name string
		/// </param>
		/// <param name="port">Port on which StarTeam Server is running
		/// </param>
		/// <param name="algorithmID">Desired encryption algorithm
		/// </param>
		/// <param name="compressionLevel">Indicates whether TCP connection should be compressed
		/// </param>
		/// <param name="protocol">ServerConfiguration.TCP_IP_1_0, ServerConfiguration.HTTP_1_0, or ServerConfiguration.HTTPS_1_0
		/// </param>
		/// <seealso cref="com.quavavio.starteam.vts.comm.EncryptionAlgorithm">
		/// </seealso>
		/// <exception cref="">java.lang.IllegalArgumentException</exception>
		public Server(System.String address, int port, EncryptionAlgorithm algorithmID, bool compressionLevel, int protocol)
		{
			initMembers();
			if (address == null)
				Assert.nullArgument("String", "address");
			initialize(address, port, algorithmID, compressionLevel, protocol);
		}

		///////////////////////////////////////////////////////////////////////
		//////// Cache stuff
		///////////////////////////////////////////////////////////////////////
		
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual Server_CacheManager getServerCacheManager()
		{
			// The cache manager is obtained and ref-counted once per Server; every access also
			// touches it in the collection.
			if (m_serverCacheManager == null)
			{
				m_serverCacheManager = Server_CacheManagerCollection.get(this);
				Server_CacheManagerCollection.addRef(m_serverCacheManager);
			}
			
			Server_CacheManagerCollection.touch(m_serverCacheManager);
			return m_serverCacheManager;
		}
		
		private Project_CacheRefCollection getProjectCollection()
		{
			if (m_projects == null)
			{
				m_projects = new Project_CacheRefCollection(this);
			}
			
			return m_projects;
		}

		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual void cacheNewProject(Project project)
		{
			/** Add the new project info to the cache */
			getProjectCollection().addProject(project);
		}
		
		/// <summary>
		/// These three getters throw LOGON_REQUIRED until logOnImpl has created the collections.
		/// </summary>
		private NamedCacheRefCollection getTypeCacheRefCollection()
		{
			if (m_types == null)
			{
				throw new IllegalStateException(Res.getString(ResIDs.LOGON_REQUIRED));
			}
			return m_types;
		}
		
		private CacheRefCollection getUserCacheRefCollection()
		{
			if (m_users == null)
			{
				throw new IllegalStateException(Res.getString(ResIDs.LOGON_REQUIRED));
			}
			return m_users;
		}
		
		private CacheRefCollection getGroupCacheRefCollection()
		{
			if (m_groups == null)
			{
				throw new IllegalStateException(Res.getString(ResIDs.LOGON_REQUIRED));
			}
			return m_groups;
		}
		
		/// <summary> Return Administration subclass</summary>
		public virtual ServerAdministration getAdministration()
		{
			return m_admin;
		}
		
		/// <summary> Get Link's of item</summary>
		/// <param name="item">the item
		/// </param>
		/// <returns> Return array of Link's for item
		/// </returns>
		public virtual Link[] findLinks(Item item)
		{
			Vector v;
			Query q;
			
			v = null;
			q = Query.newQueryContainedBy(getTypeNames().LINK, item);
			v = getItems(q);
			
			Link[] links = new Link[v.size()];
			v.copyInto(links);
			return links;
		}
		
		/// <summary> Compares this object with another object by reference</summary>
		/// <param name="object">the object to compare with
		/// </param>
		/// <returns> true or false
		/// </returns>
		public  /*final*/  override bool Equals(System.Object @object)
		{
			return base.Equals(@object);
		}
		
		/// <summary> Gets a hash code for the object</summary>
		/// <returns> the hash code
		/// </returns>
		public  /*final*/  override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		/// <summary> See if any of this server's types need a refresh</summary>
		/// <returns> true if any type needs refreshing, false otherwise
		/// </returns>
		public virtual bool isRefreshTypesRequired()
		{
			return isRefreshTypesRequired(false);
		}
		
		/// <summary> See if any of this server's types need a refresh</summary>
		/// <param name="bForRefreshAll">allows for a more invasive refresh</param>
		/// <returns> true if any type needs refreshing, false otherwise
		/// </returns>
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual bool isRefreshTypesRequired(bool bForRefreshAll)
		{
			if (getTypeCacheRefCollection().isRefreshRequired())
			{
				return true;
			}
			if (bForRefreshAll)
			{
				Vector v = getTypeCacheRefCollection().getRefs();
				Enumeration e = v.elements();
				while (e.hasMoreElements())
				{
					Type type = (Type) e.nextElement();
					if (type.isRefreshMembersRequired())
					{
						return true;
					}
				}
			}
			return false;
		}
		
		/// <summary> Refresh the servers type info, both the server types and the types ' members.</summary>
		public virtual void refreshTypes()
		{
			refreshTypes(false);
		}
		
		/// <summary> Refresh the servers type info, both the server types and the types ' members.</summary>
		/// <param name="bForRefreshAll">allows for a more invasive refresh</param>
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual void refreshTypes(bool bForRefreshAll)
		{
			java.util.Vector v = getTypeCacheRefCollection().getRefs();
			java.util.Enumeration e = v.elements();
			while (e.hasMoreElements())
			{
				Type type = (Type) e.nextElement();
				if (bForRefreshAll)
				{
					type.refreshMembers();
				}
				else
				{
					type.clearMembers();
				}
			}
			getTypeCacheRefCollection().refresh();
		}
		
		/// <summary> Refresh the servers type info, both the server types and the types ' members.  This name has been deprecated.</summary>
		[Obsolete]
		public virtual void refreshTypesInPlace()
		{
			refreshTypes();
		}
		
		/// <summary> Invalidate the StarTeam type infos in the cache, or, if not logged
		/// on, discard the local type info.
		/// </summary>
		public virtual void discardTypes()
		{
			getTypeCacheRefCollection().discard();
		}
		
		private void  initTypes()
		{
			// Builds the type collection from the shared cache manager. Component info is loaded
			// next, and it needs m_types to be set already, because its getters throw
			// LOGON_REQUIRED while m_types is null.
			m_types = new NamedCacheRefCollection(getServerCacheManager().getTypeCache(), this);
			m_types.populate();
			
			if (!m_componentInfo_Retrieved)
			{
				initComponentInfo();
			}
			
			// Every type gets the client-side properties before logon returns.
			java.util.Enumeration e = m_types.getRefs().elements();
			while (e.hasMoreElements())
			{
				Type type = (Type) e.nextElement();
				m_impl.addClientProperties(type);
			}
		}
		
		/// <summary> Get this user's account</summary>
		public virtual MyUserAccount getMyUserAccount()
		{
			CmdGetUserInfo cmdmarshal = new CmdGetUserInfo(new UserAccountMarshaller(this));
			cmdmarshal.execute(useConnection(), getSession().getID(), 0, 0);
			
			MyUserAccount myself = cmdmarshal.getMyUserAccount();
			
			if (myself == null)
				Assert.internalError("Server.getMyUserAccount(), account=null");
			
			return myself;
		}
		
		/// <summary> Set the "Command Time" which embedded in all command requests to the server.
		/// Normally, the underlying code will set this value to the current date and time.
		/// Setting this value manually is useful for debugging or to emulate a particular
		/// client/script.
		/// 
		/// </summary>
		/// <param name="time">the command time
		/// </param>
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual void  setCommandTime(double time)
		{
			useConnection().setCommandTime(time);
		}
		
		/// <summary> Set the user ID which is embedded in all command requests.  This
		/// value is useful in Import Mode.
		/// 
		/// </summary>
		/// <param name="userID">the userID</param>
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual void  setCommandUserID(int userID)
		{
			useConnection().setCommandUserID(userID);
		}
		
		//** These methods are useful for supporting the generic import utility sample
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual void  enableImportMode()
		{
			m_importMode = true;
		}
		
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual void  switchUserContext(int userid)
		{
			// Only import mode keeps a session per user, so switching is refused elsewhere.
			if (!m_importMode)
			{
				throw new IllegalStateException(Res.getString(ResIDs.IMPORT_MODE_REQUIRED));
			}
			Server.Session sess = (Server.Session) m_sessions.get(new java.lang.Integer(userid));
			setSession(sess);
			setViewSessionTable(userid);
			// If the switched-to session does not answer a ping, it is dropped along with its view
			// sessions, and the current session is cleared before throwing.
			if (!ping())
			{
				setSession(null);
				m_sessions.remove(new java.lang.Integer(userid));
				removeViewSessionTable(userid);
				throw new java.lang.RuntimeException(Res.getString(ResIDs.STARTEAM_SERVER_NOT_RESPONDING));
			}
		}
		
		public virtual ServerSession getSession()
		{
			return m_session;
		}
		
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual void setSession(Server.Session session)
		{
			m_session = session;
		}

		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual ViewSession getViewSession(View view)
		{
			ViewSession viewSess;
			// Key combines project ID, view ID and configuration, e.g.
			// "|Project3|View7|<config>|". The same view under a different configuration gets its
			// own session.
			System.String viewToken = "|" + "Project" + view.getProject().getID() + "|" + "View" + view.getViewID() + "|" + view.getConfiguration() + "|" ;
			viewSess = (ViewSession) m_viewSessions.get(viewToken);
			// A dead cached view session is dropped and replaced, so callers always get a live
			// one.
			if (viewSess != null && !viewSess.isAlive())
			{
				m_viewSessions.remove(viewToken);
				viewSess = null;
			}
			if (viewSess == null)
			{
				viewSess = new ViewSession(this, view);
				m_viewSessions.put(viewToken, viewSess);
			}
			return viewSess;
		}
		
		private void  setViewSessionTable(int userid)
		{
			java.util.Hashtable viewSessions = (java.util.Hashtable) m_userToViewSessionTable.get(new java.lang.Integer(userid));
			if (viewSessions == null)
			{
				viewSessions = new java.util.Hashtable();
				m_userToViewSessionTable.put(new java.lang.Integer(userid), viewSessions);
			}
			m_viewSessions = viewSessions;
		}
		
		private void  removeViewSessionTable(int userid)
		{
			m_userToViewSessionTable.remove(new java.lang.Integer(userid));
		}

		///////////////////////////////////////////////////////////////////////
		//////// Session stuff
		///////////////////////////////////////////////////////////////////////
		
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual java.util.Hashtable getDestIDCache()
		{
			// The destination ID cache only applies when status is not stored locally.
			if (isSyncStoredLocally())
				Assert.internalError("Server.getDestIDCache()");
			return m_destIDCache;
		}

		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual void populateValues(java.util.Vector items, System.String[] propertyNames)
		{
			PopulateMethods.populate(this, items, propertyNames);
		}
		
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual java.util.Vector getItems(Query query)
		{
			return GetMethods.get(this, query);
		}
		
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual void  putItems(java.util.Vector items)
		{
			PutMethods.put(this, items);
		}
		
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual void  deleteItems(java.util.Vector items)
		{
			DeleteMethods.delete(this, items);
		}
		
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual Folder getParentFolder(Item item)
		{
			CmdGetParentFolders folderCmd = new CmdGetParentFolders(item);
			folderCmd.execute(useConnection(), getSession().getID(), getViewSession(item.getView()).getID(), getComponentID(ServerComponentInfo.PROJECT));
			
			return folderCmd.getFolder();
		}
		
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual Item newItem(Type type, View view)
		{
			return newItem(type, view, false);
		}
		
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual Item newItem(Type type, View view, bool disembodied)
		{
			if (m_impl == null)
				throw new IllegalStateException(Res.getString(ResIDs.LOGON_REQUIRED));
			Item item = m_impl.createItem(type, view);
			item.setDisembodied(disembodied);
			return item;
		}
		
		
		/// <exception cref="">java.lang.IllegalArgumentException</exception>
		private void  setProtocol(int protocol)
		{
			// Only protocol 6 is accepted. Protocol 7 and any other valid protocol get distinct
			// "not supported" messages, and unknown numbers get "invalid".
			if (protocol == 6)
				m_protocol = protocol;
			else if (protocol == 7)
				throw new IllegalArgumentException(Res.getString(ResIDs.XML_PROTOCOL_IS_OBSOLETE));
			else
			{
				if (ServerConfiguration.isValidProtocol(protocol))
					throw new IllegalArgumentException(Res.formatKey(ResIDs.PROTOCOL_NOT_SUPPORTED_FMT, new object[]{new java.lang.Integer(protocol)}));
				else
					throw new IllegalArgumentException(Res.formatKey(ResIDs.INVALID_PROTOCOL_FMT, new object[]{new java.lang.Integer(protocol)}));
			}
		}
		
		private void  initialize(System.String address, int port, EncryptionAlgorithm algorithmID, bool compress, int protocol)
		{
			/// <summary>Force check for valid protocol </summary>
			setProtocol(protocol);
			m_address = address;
			m_port = port;
			m_algorithmID = algorithmID;
			// Compression is on/off at the API; "on" is stored as level 6 on the 0..9 scale.
			m_compressionLevel = (compress)?(6):(0);
			m_syncCache = new FileSyncCache(this);
		}
		
		/// <summary>
		/// The Project component is added first with a fixed GUID and routing ordinal 0.
		/// Server-listed components follow with ordinals 1..n in the order the server lists them,
		/// and guids and classIDs are read by the same index.
		/// </summary>
		private void  initComponentInfo()
		{
			getTypeCacheRefCollection().populate();
			
			/// <summary>Get a list of components from the server</summary>
			CmdGetComponentList compmarshal = new CmdGetComponentList();
			compmarshal.execute(useConnection(), getSession().getID(), 0, 0);
			
			/// <summary>Package info into a single Vector</summary>
			GUID[] guids = compmarshal.getComponentGuids();
			int[] classIDs = compmarshal.getPrimaryClassIDs();
			java.util.Vector newComponentInfo = new java.util.Vector();
			{
				/// <summary>Add Project type: Note that it is ...</summary>
				/// <remarks>1. not listed in the actual server list of components and...</remarks>
				/// <remarks>2. uses a fixed GUID so that ServerComponentInfo.getRoutingOrdinal() will return zero (0)</remarks>
				Type projType = typeForName(getTypeNames().PROJECT);
				ServerComponentInfo newComp = new ServerComponentInfo(ServerComponentInfo.PROJECT, 0, projType);
				newComponentInfo.addElement(newComp);
			}
			// Assumes the GUID and class ID arrays have equal length. A class ID with no known
			// type throws TypeNotFoundException.
			for (int n = 0; n < guids.Length; n++)
			{
				/// <summary>Get the index'th class's type</summary>
				Type type = typeForClassID(classIDs[n]);
				
				/// <summary>Create a structure to hold the new server-component info</summary>
				ServerComponentInfo newComp = new ServerComponentInfo(guids[n], n + 1, type);
				newComponentInfo.addElement(newComp);
			}
			
			/// <summary>Cache the component info</summary>
			setComponentInfo(newComponentInfo);
		}
		
		/// <summary> Return all e-mail-only users</summary>
		public virtual User[] fetchEmailUsers()
		{
			CmdGetMailUsers cmd = new CmdGetMailUsers(this);
			cmd.execute(useConnection(), getSession().getID(), 0, 0);
			return cmd.getEmailUsers();
		}
		
		/// <summary> See if the server's user accounts need a refresh</summary>
		/// <returns> True if any user needs refreshing, false otherwise
		/// </returns>
		public virtual bool isRefreshUsersRequired()
		{
			return getUserCacheRefCollection().isRefreshRequired();
		}
		
		/// <summary> Refresh the user accounts of the server</summary>
		public virtual void refreshUsers()
		{
			getUserCacheRefCollection().refresh();
		}
		
		public virtual void discardUsers()
		{
			getUserCacheRefCollection().discard();
		}

		/// <summary> Refresh all user and group accounts</summary>
		public virtual void refreshAccounts()
		{
			refreshUsers();
			refreshGroups();
		}
		
		/// <summary> Discard (i.e. uncache) all user and group accounts</summary>
		public virtual void discardAccounts()
		{
			discardUsers();
			discardGroups();
		}
		
		/// <summary> Determine if either the server’s user or group accounts need a refresh</summary>
		/// <returns> True if user or group accounts need a refresh, false otherwise
		/// </returns>
		public virtual bool isRefreshAccountsRequired()
		{
			return (isRefreshGroupsRequired() || isRefreshUsersRequired())?true:false;
		}

		/// <summary> See if the server's groups accounts need a refresh</summary>
		/// <returns> True if any user needs refreshing, false otherwise
		/// </returns>
		public virtual bool isRefreshGroupsRequired()
		{
			return getGroupCacheRefCollection().isRefreshRequired();
		}
		
		public virtual void discardGroups()
		{
			getGroupCacheRefCollection().discard();
		}
		
		/// <summary> Refresh the group accounts of the server</summary>
		public virtual void refreshGroups()
		{
			getGroupCacheRefCollection().refresh();
		}
		
		private void  initUserInfo()
		{
			refreshUsers();
		}
		
		///////////////////////////////////////////////////////////////////////
		//////// Simple accessors
		///////////////////////////////////////////////////////////////////////
		
		/// <summary> Return Server's String IP address or host name string</summary>
		public virtual System.String getAddress()
		{
			if (m_address == null)
				Assert.internalError("Server.getAddress(), address=null");
			return m_address;
		}
		
		/// <summary> Return Server's Port on which the StarTeam Server is running</summary>
		public virtual int getPort()
		{
			return m_port;
		}
		
		/// <summary> Return the encryption type being used on this connection.</summary>
		public virtual EncryptionAlgorithm getEncryptionAlgorithm()
		{
			return m_algorithmID;
		}
		
		/// <summary> Report whether the connection is compressed</summary>
		public virtual bool isCompressed()
		{
			return (m_compressionLevel > 0)?true:false;
		}
		
		public virtual int getProtocol()
		{
			return m_protocol;
		}
		
		public virtual GUID getRepositoryID()
		{
			if (m_repositoryID == null)
			{
				// The message names the missing step: revision 100 or later gets the GUID at
				// connect, older servers get it at logon.
				if (m_revisionLevel >= 100)
					throw new IllegalStateException(Res.getString(ResIDs.CONNECT_REQUIRED));
				else
					throw new IllegalStateException(Res.getString(ResIDs.LOGON_REQUIRED));
			}
			return m_repositoryID;
		}
		
		public virtual EncryptionAlgorithm getRequiredEncryptionLevel()
		{
			EncryptionAlgorithm id = null;
			CmdRequiredEncryption cmdDoEnc = new CmdRequiredEncryption();
			cmdDoEnc.execute(useConnection(), null, 0, 0);
			id = cmdDoEnc.getEncryptionAlgorithm();
			if (id == null)
				Assert.internalError("Server.getRequiredEncryptionLevel(), id=null");
			return id;
		}
		
		public virtual bool isConnected()
		{
			return m_isConnected;
		}
		
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual Connection useConnection()
		{
			return m_connection;
		}
		
		public virtual ClientContext getClientContext()
		{
			return m_clientContext;
		}

		///////////////////////////////////////////////////////////////////////
		//////// Server info
		///////////////////////////////////////////////////////////////////////
		
		public virtual Project[] getProjects()
		{
			Project_CacheRefCollection c = getProjectCollection();
			// Refreshes before copying, and callers get copies, not the cached projects.
			c.refreshProjects();
			
			java.util.Vector v = c.getRefs();
			Project[] p = new Project[v.size()];
			
			int l = 0;
			java.util.Enumeration e = v.elements();
			while (e.hasMoreElements())
				p[l++] = ((Project) e.nextElement()).copy(1);
			
			return p;
		}
		
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual Project getProject(int id)
		{
			// Project IDs must be unique in the cache; a duplicate or a missing ID is an internal
			// error.
			bool bFoundOne = false;
			Project result = null;
			Project_CacheRefCollection c = getProjectCollection();
			Project[] cp = c.toArray();
			for (int i = 0; i < cp.Length; i++)
			{
				Project it = cp[i];
				if (it.getID() == id)
				{
					if (bFoundOne)
						Assert.internalError("Server.getProject(), bFoundOne=true, id=" + id);
					bFoundOne = true;
					result = it;
				}
			}
			if (result == null)
				Assert.internalError("Server.getProject(), result=null, id=" + id);
			return result;
		}
		
		private java.util.Vector getComponentInfo()
		{
			java.util.Vector newInfo = null;

			if (!m_componentInfo_Retrieved)
				initComponentInfo();

			newInfo = new java.util.Vector(m_componentInfo.size());
			
			java.util.Enumeration e = m_componentInfo.elements();
			while (e.hasMoreElements())
				newInfo.addElement(e.nextElement());
	
			if (newInfo == null)
				Assert.internalError("Server.getComponentInfo(), info=null");
			return newInfo;
		}
		
		/// <summary>
		/// Keys by component GUID, so a duplicate GUID overwrites the earlier entry. The retrieved
		/// flag is set only after every entry has been stored.
		/// </summary>
		private void  setComponentInfo(java.util.Vector info)
		{
			for (int n = 0; n < info.size(); n++)
			{
				ServerComponentInfo compInfo = (ServerComponentInfo) info.elementAt(n);
				m_componentInfo.put(compInfo.getID(), compInfo);
			}
			m_componentInfo_Retrieved = true;
		}
		
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual ServerComponentInfo componentForID(GUID id)
		{
			if (id == null)
				Assert.internalError("Server.componentForID(), guid=null");
			if (!m_componentInfo_Retrieved)
				initComponentInfo();
			
			ServerComponentInfo serverObj = (ServerComponentInfo) m_componentInfo.get(id);
			if (serverObj == null)
				Assert.internalError("Server.componentForID(), info=null, guid=" + id);
			return serverObj;
		}
		
		public virtual bool isTypeSupported(System.String typeName)
		{
			return (getTypeForName(typeName) != null)?true:false;
		}
		
		public virtual Type[] getTypes()
		{
			getTypeCacheRefCollection().populate();
			
			Type[] types_loc = new Type[getTypeCacheRefCollection().getRefs().size()];
			java.util.Enumeration e = getTypeCacheRefCollection().getRefs().elements();
			for (int n = 0; e.hasMoreElements(); )
				types_loc[n++] = (Type) e.nextElement();
			
			if (types_loc == null)
				Assert.internalError("Server.getTypes(), types=null");
			return types_loc;
		}
		
		/// <exception cref="">java.lang.IllegalArgumentException</exception>
		/// <exception cref="">com.quavavio.starteam.TypeNotFoundException</exception>
		public virtual Type typeForName(System.String typeName)
		{
			Type t = getTypeForName(typeName);
			if (t == null)
				throw new TypeNotFoundException(typeName, this);
			
			return t;
		}
		
		/// <exception cref="">java.lang.IllegalArgumentException</exception>
		private Type getTypeForName(System.String typeName)
		{
			if (typeName == null)
				Assert.nullArgument("String", "typeName");
			
			getTypeCacheRefCollection().populate();
			return (Type) getTypeCacheRefCollection().getByName(typeName);
		}
		
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PROTECTED)]
		protected internal virtual java.util.Vector getItemTypes()
		{
			java.util.Vector itemTypes = new java.util.Vector();
			Type[] types = getTypes();
			for (int i = 0; i < types.Length; i++)
			{
				if (types[i].isItemType())
				{
					itemTypes.addElement(types[i]);
				}
			}
			return itemTypes;
		}
		
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual int typeNumberForName(System.String typeName)
		{
			return typeForName(typeName).getClassID();
		}
		
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual System.String typeNameForNumber(int typeNumber)
		{
			return typeForClassID(typeNumber).getName();
		}
		
		/// <exception cref="">com.quavavio.starteam.TypeNotFoundException</exception>
		public virtual Type typeForClassID(int classID)
		{
			getTypeCacheRefCollection().populate();
			
			Type type = (Type) getTypeCacheRefCollection().getByID(classID);
			if (type == null)
				throw new TypeNotFoundException(classID, this);
			
			return type;
		}

		///////////////////////////////////////////////////////////////////////
		//////// Account stuff
		///////////////////////////////////////////////////////////////////////
		
		/// <summary> Get all active built-in StarTeam users</summary>
		public virtual User[] getActiveUsers()
		{
			getUserCacheRefCollection().populate();
			java.util.Vector v = getUserCacheRefCollection().getRefs();
			int originalSize = v.size();
			// An empty user list is treated as an internal error, since a logged-on server has at
			// least one user.
			if (originalSize == 0)
				Assert.internalError("Server.getActiveUsers(), size=0");
			Vector active_list = new java.util.Vector(originalSize);
			java.util.Enumeration e = v.elements();
			while (e.hasMoreElements())
			{
				User user = (User) e.nextElement();
				if (!user.isDeleted())
					active_list.addElement(user);
			}
			User[] users_loc = new User[active_list.size()];
			e = active_list.elements();
			for (int n = 0; e.hasMoreElements(); )
				users_loc[n++] = (User) e.nextElement();
			return users_loc;
		}
		
		/// <summary> Return all built-in StarTeam users</summary>
		public virtual User[] getUsers()
		{
			getUserCacheRefCollection().populate();
			
			java.util.Vector v = getUserCacheRefCollection().getRefs();
			int sizeofv = v.size();
			if (sizeofv == 0)
				Assert.internalError("Server.getUsers(), size=0");
			User[] users_loc = new User[sizeofv];
			java.util.Enumeration e = v.elements();
			for (int n = 0; e.hasMoreElements(); )
				users_loc[n++] = (User) e.nextElement();
			return users_loc;
		}
		
		/// <summary> Get all active built-in StarTeam groups</summary>
		public virtual Group[] getActiveGroups()
		{
			getGroupCacheRefCollection().populate();
			java.util.Vector v = getGroupCacheRefCollection().getRefs();
			
			int originalSize = v.size();
			if (originalSize == 0)
				Assert.internalError("Server.getActiveGroups(), size=0");
			
			Vector active_list = new java.util.Vector(originalSize);
			java.util.Enumeration gvenum = v.elements();
			while (gvenum.hasMoreElements())
			{
				Group group = (Group) gvenum.nextElement();
				if (!group.isDeleted())
					active_list.addElement(group);
			}
			Group[] groups_loc = new Group[active_list.size()];
			gvenum = active_list.elements();
			for (int n = 0; gvenum.hasMoreElements(); )
				groups_loc[n++] = (Group) gvenum.nextElement();
			
			return groups_loc;
		}
		
		/// <summary> Return all built-in StarTeam groups</summary>
		public virtual Group[] getGroups()
		{
			getGroupCacheRefCollection().populate();
			java.util.Vector v = getGroupCacheRefCollection().getRefs();
			
			int sizeofv = v.size();
			if (sizeofv == 0)
				Assert.internalError("Server.getGroups(), size=0");
			Group[] groups_loc = new Group[sizeofv];
			java.util.Enumeration vogenum = v.elements();
			for (int n = 0; vogenum.hasMoreElements(); )
				groups_loc[n++] = (Group) vogenum.nextElement();
			return groups_loc;
		}
		
		/// <summary> Find a built-in StarTeam user</summary>
		/// <param name="userID">integer index of user
		/// 
		/// </param>
		public virtual User getUser(int userID)
		{
			getUserCacheRefCollection().populate();
			return (User) getUserCacheRefCollection().getByID(userID);
		}
		
		/// <summary> Find a built-in StarTeam group</summary>
		/// <param name="groupID">integer index of group
		/// 
		/// </param>
		public virtual Group getGroup(int groupID)
		{
			getGroupCacheRefCollection().populate();
			return (Group) getGroupCacheRefCollection().getByID(groupID);
		}

		///////////////////////////////////////////////////////////////////////
		//////// "Feature" info
		///////////////////////////////////////////////////////////////////////
		
		public virtual SupportedFeatures getSupportedFeatures()
		{
			if (m_features == null)
				throw new IllegalStateException(Res.getString(ResIDs.CONNECT_REQUIRED));
			return m_features;
		}
		
		public virtual bool hasProductCodeInformation()
		{
			return (getRevisionLevel() >= 46)?true:false;
		}
		
		public virtual int[] getProductCodes()
		{
			return m_productCodes;
		}
		
		public virtual bool hasProductCode(int code)
		{
			
			int[] m_prodCodes = getProductCodes();
			if (m_prodCodes != null)
			{
				for (int i = 0; i < m_prodCodes.Length; i++)
					if (code == m_prodCodes[i])
						return true;
			}
			return false;
		}

		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual bool supports(short revisionLevel, System.String dotRevision)
		{
			return SystemRevisionNumbers.equalOrGreater(getRevisionLevel(), getCommandAPIRevisionLevel(), revisionLevel, dotRevision);
		}
		
		public virtual short getRevisionLevel()
		{
			return m_revisionLevel;
		}
		
		public virtual System.String getCommandAPIRevisionLevel()
		{
			return m_commandAPIRevision;
		}
		
		public virtual System.String getServerBuild()
		{
			if (m_connection == null)
				return EMPTY;
			System.String build = m_connection.getServerBuild();
			if (build == null || StringImpl.length(build) == 0)
			{
				/// <summary>if the server didn't send build info in reconnect, fall back to the 5.0 way</summary>
				build = SystemRevisionNumbers.getRevisionName(getRevisionLevel());
				if (build != null)
				{
					// strip off the service pack and build number if any
					int index = StringImpl.indexOf(build, DOT, 0);
					if (index >= 0)
					{
						int lastIndex = StringImpl.indexOf(build, DOT, index+1);
						if (lastIndex > index)
							build = StringImpl.substring(build, 0, lastIndex);
						lastIndex = StringImpl.indexOf(build, " ", index+1);
						if (lastIndex > index)
							build = StringImpl.substring(build, 0, lastIndex);
					}
				}
			}
			return build;
		}
		
		public virtual System.String getServerBuildDescription()
		{
			if (m_connection == null)
				return EMPTY;
			System.String descr = m_connection.getServerBuildDescription();
			if (descr == null || StringImpl.length(descr) == 0)
			{	// fallback
				descr = getServerBuild();
			}
			return descr;
		}
		
		public virtual PropertyNames getPropertyNames()
		{
			if (m_propertyNames == null)
				throw new IllegalStateException(Res.getString(ResIDs.CONNECT_REQUIRED));
			return m_propertyNames;
		}
		
		public virtual PropertyEnums getPropertyEnums()
		{
			if (m_propertyEnums == null)
				throw new IllegalStateException(Res.getString(ResIDs.CONNECT_REQUIRED));
			return m_propertyEnums;
		}
		
		public virtual TypeNames getTypeNames()
		{
			if (m_typeNames == null)
				throw new IllegalStateException(Res.getString(ResIDs.CONNECT_REQUIRED));
			return m_typeNames;
		}
		
		/// <summary> The number of commands requested across this server instance</summary>
		public virtual int getCommandCount()
		{
            if (m_connection == null)
                return 0;
			return m_connection.getCommandCount();
		}
		
		/// <summary> The number of MPX messages processed by the local MPX cache(s).</summary>
		public virtual int getMPXMessageCount()
		{
            return m_serverCacheManager != null ? m_serverCacheManager.getMPXMessageCount() : 0;
		}
		
		///////////////////////////////////////////////////////////////////////
		//////// Public command methods
		///////////////////////////////////////////////////////////////////////
		
		public virtual void connect()
		{
			// Opens a new TCP connection on every call, replacing any earlier one. The revision
			// level read from it selects the type, property and enum names used by the rest of the
			// class, and it must be set before any revision-gated method is called.
			m_connection = new TcpIpConnection(getAddress(), getPort(), m_protocol, this);
			try
			{
				if (m_connection.open(m_clientContext.getWorkStationID(), m_clientContext.getHostName()))
				{
					m_isConnected = true;
					// Compression is set right after opening, before any command is sent, so all
					// later traffic uses the chosen level (0 or 6).
					m_connection.setCompressionLevel(m_compressionLevel);
					m_revisionLevel = m_connection.getRevisionLevel();
					m_commandAPIRevision = m_connection.getCommandAPIRevisionLevel();
					/// <summary>Initialize certain per-revision pseudo-constants</summary>
					Server_PseudoConstants psc = Server_PseudoConstants.get(m_revisionLevel);
					m_typeNames = psc.getTypeNames();
					m_propertyNames = psc.getPropertyNames();
					m_propertyEnums = psc.getPropertyEnums();

					m_features = new SupportedFeatures(m_revisionLevel, m_commandAPIRevision, getServerBuildDescription());
					m_impl = new Implementations(this);
					// Revision 100 and later report the repository GUID and accept MPX at connect
					// time; older servers do both during logon.
					if (m_revisionLevel >= 100)
					{
						m_repositoryID = m_connection.getServerGUID();
						if (m_ConnectMPXProfile != null)
						{
							try
							{
								enableMPX(m_ConnectMPXProfile);
							}
							catch (MPXException)
							{
							}
						}
					}
				}
				else
				{
					m_isConnected = false;
					throw new java.lang.RuntimeException(getProblemOpeningConnectionMessage());
				}
			}
			catch (java.io.IOException ioe)
			{
				// An I/O failure is wrapped with the host:port message so callers see which server
				// failed.
				throw new SDKRuntimeException(getProblemOpeningConnectionMessage(), ioe);
			}
		}
		
		private System.String getProblemOpeningConnectionMessage()
		{
			System.String host = getAddress() + ":" + getPort();
			return Res.formatKey(ResIDs.PROBLEM_OPENING_CONNECTION_FMT, new object[]{host});
		}
		
		public virtual int logOn(System.String logOnName, System.String password)
		{
			m_clientContext = new ClientContext();
			return logOnImpl(logOnName, password);
		}
		
		public virtual int logOnForWorkstation(System.String logOnName, System.String password, GUID workStationID)
		{
			if (logOnName == null)
				Assert.nullArgument("String", "logOnName");
			if (password == null)
				Assert.nullArgument("String", "password");
			if (m_importMode)
				throw new IllegalStateException(Res.getString(ResIDs.NOT_SUPPORTED_IN_IMPORT_MODE));
			
			if (workStationID != null)
				m_clientContext = new ClientContext(workStationID);
			else
				m_clientContext = new ClientContext();
			
			return logOnImpl(logOnName, password);
		}
		
		public virtual int logOnWithClientContext(System.String logOnName, System.String password, ClientContext context)
		{
			if (logOnName == null)
				Assert.nullArgument("String", "logOnName");
			if (password == null)
				Assert.nullArgument("String", "password");
			if (context == null)
				Assert.nullArgument("ClientContext");
			if (m_importMode)
				throw new IllegalStateException(Res.getString(ResIDs.NOT_SUPPORTED_IN_IMPORT_MODE));
			
			m_clientContext = context;
			
			return logOnImpl(logOnName, password);
		}
		
		/// <summary> Restart a connection on a network restart, where .ClientGuid == .LastClientGuid</summary>
		public virtual void reconnect()
		{
			reconnect(null);
		}
		
		/// <summary> Restart a connection on a network restart, where .ClientGuid == .LastClientGuid</summary>
		public virtual void reconnect(System.String password)
		{
			// verify server is connected
			if (!isLoggedOn())
				throw new IllegalStateException(Res.getString(ResIDs.LOGON_REQUIRED));
			getSupportedFeatures().verifyHasReconnect();
			Connection conn = useConnection();
			if (conn == null)
				Assert.internalError("Server.reconnect(), connection=null");
			ServerSession sess = getSession();
			if (sess == null)
				Assert.internalError("Server.reconnect(), session=null");
			GUID sessid = sess.getID();
			if (password != null)
				conn.saveSessionInfo(sessid, null, UserAccount_Data.manglePassword(password));

			conn.reconnect(sessid);
		}
		
		public virtual bool isAutoReconnectEnabled()
		{
			Connection conn = useConnection();
			return conn != null && conn.isAutoReconnectEnabled();
		}
		
		public virtual void setAutoReconnectEnabled(bool bEnabled)
		{
			Connection conn = useConnection();
			if (conn == null)
				throw new IllegalStateException(Res.getString(ResIDs.CONNECT_REQUIRED));
			conn.setAutoReconnectEnabled(bEnabled);
		}
		
		public virtual int getAutoReconnectAttempts()
		{
			Connection conn = useConnection();
			if (conn != null)
				return conn.getAutoReconnectAttempts();
			return 0;
		}
		
		public virtual void setAutoReconnectAttempts(int nAttempts)
		{
			// At least one attempt is required; a wait of 0 seconds is allowed.
			if (nAttempts < 1)
				throw new IllegalArgumentException();
			Connection conn = useConnection();
			if (conn == null)
				throw new IllegalStateException(Res.getString(ResIDs.CONNECT_REQUIRED));
			conn.setAutoReconnectAttempts(nAttempts);
		}
		
		public virtual int getAutoReconnectWait()
		{
			Connection conn = useConnection();
			if (conn != null)
				return conn.getAutoReconnectWait();
			return 0;
		}
		
		public virtual void setAutoReconnectWait(int nSeconds)
		{
			if (nSeconds < 0)
				throw new IllegalArgumentException();
			Connection conn = useConnection();
			if (conn == null)
				throw new IllegalStateException(Res.getString(ResIDs.CONNECT_REQUIRED));
			conn.setAutoReconnectWait(nSeconds);
		}
		
		///////////////////////////////////////////////////////////////////////
		//////// Miscellaneous
		///////////////////////////////////////////////////////////////////////
		
		/// <summary> Return string description of the server</summary>
		public override System.String ToString()
		{
			java.lang.StringBuffer sb = new java.lang.StringBuffer(500);
			sb.append("Server: ");
			sb.append(m_repositoryID);
			sb.append(", ");
			sb.append(getAddress());
			sb.append(", ");
			sb.append(getPort());
			return sb.ToString();
		}
		
		// Add a child item to a parent folder
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual Item addItemToFolder(Folder parent, Item child)
		{
			// Extract the item's type
			Type childType = child.getType();
			
			// Do appropriate call to underlying code
			CmdFolderToItemLink folderLinkCmd = new CmdFolderToItemLink(parent, child);
			folderLinkCmd.execute(useConnection(), getSession().getID(), getViewSession(((Item) parent).getView()).getID(), childType.getClassID());
			
			// View should be same as parent's view
			Item linkItem = newItem(childType, ((Item) parent).getView());
			// Make a link item out of the child, returning the result
			linkItem.setItemID(folderLinkCmd.getItemID());
			linkItem.setParentFolder(parent);
			
			return linkItem;
		}
		
		/// <summary> Returns the routing ordinal of the component with the given GUID</summary>
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual int getComponentID(GUID componentGUID)
		{
			ServerComponentInfo info = componentForID(componentGUID);
			return info.getRoutingOrdinal();
		}
		
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual GUID getComponentGUID(Type type)
		{
			java.util.Enumeration e = m_componentInfo.elements();
			while (e.hasMoreElements())
			{
				ServerComponentInfo serverComponentInfo = (ServerComponentInfo) e.nextElement();
				if (serverComponentInfo.getPrimaryType().getClassID() == type.getClassID())
					return serverComponentInfo.getID();
			}
			return null;
		}
		
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual int getClassID(System.String typeName)
		{
			return typeNumberForName(typeName);
		}
		
		/// <summary>
		/// Logs on in two phases: begin login to get a login ID, negotiate encryption, then send
		/// the mangled password. On revision 100 or later the client GUID comes from the
		/// connection; below that, the server returns it with the logon reply. Types are
		/// initialized before the group and user collections are created, so account accessors
		/// throw LOGON_REQUIRED until this method finishes.
		/// </summary>
		private int logOnImpl(System.String userName, System.String password)
		{
			/// <summary>Connect if not done so yet</summary>
			bool serverWasAlreadyConnected = true;
			// Remembers whether the connection already existed. On revision 100 or later an
			// existing connection (or import mode) needs a fresh client session, because the
			// connection's current client GUID may already be bound to an earlier logon.
			if (!isConnected())
			{
				serverWasAlreadyConnected = false;
				/// <summary>server is not connected so open up a connection</summary>
				connect();
			}
			
			/// <summary>Do not allow the same user to log on more than once on the same server.</summary>
			/// <remarks>All client state will need to be saved sooner or later, and it would</remarks>
			/// <remarks>be easy to mistakenly overwrite the first instance of the client</remarks>
			/// <remarks>with the second.  This check will reduce client errors of this type.</remarks>
			if (m_loggedOn && !m_importMode)
				throw new IllegalStateException(Res.getString(ResIDs.ALREADY_LOGGED_ON));
			
			// Stays -1 only if neither logon branch assigns it, which cannot happen without an
			// exception.
			int userID = - 1;
			int loginID;
			GUID clientID = m_connection.getClientGUID();
			
			/// <summary>Generate a new client id</summary>
			if (getRevisionLevel() >= 100)
				if (m_importMode || serverWasAlreadyConnected)
					clientID = useConnection().startNewClientSession(m_clientContext);
			
			/// <summary>Authenticate - Login phase 1 task </summary>
			CmdBeginLogin loginUserCmd = new CmdBeginLogin(this);
			loginUserCmd.execute(useConnection(), clientID, 0, 0);
			loginID = loginUserCmd.getLoginID();
			
			/// <summary>Negotiate the encryption level</summary>
			EncryptionAlgorithm requiredEncryptionLevel = getRequiredEncryptionLevel();
			// The stronger of the server's required level and the level asked for in the
			// constructor wins. No encryption is enabled when the result is null or NULL.
			EncryptionAlgorithm bestEncryptionLevel = EncryptionAlgorithm.maxSecurity(requiredEncryptionLevel, m_algorithmID);
			if ((bestEncryptionLevel != null) && ((object) bestEncryptionLevel != (object) EncryptionAlgorithm.NULL))
			{
				/// <summary>Setup encryption in the command data link</summary>
				useConnection().enableEncryption(loginID, bestEncryptionLevel, 40);
			}
			
			/// <summary>Mangle the password</summary>
			sbyte[] mangledPassword = UserAccount_Data.manglePassword(password);
			
			/// <summary>Attempt login</summary>
			if (getRevisionLevel() >= 100)
			{
				/// <summary>Authenticate - Login phase 2 task (i.e logon) </summary>
				CmdNewServerLogin cmdmarshal = new CmdNewServerLogin(loginID, userName, mangledPassword);
				// Product codes and user ID come from this reply; the repository ID was already
				// set from the connection in connect() for these servers.
				cmdmarshal.execute(useConnection(), clientID, 0, 0);
				m_productCodes = cmdmarshal.getProductCodes();
				userID = cmdmarshal.getUserID();
				
				/// <summary>Start a new process</summary>
				Server.Session sess = new Server.Session(this, clientID, userID);
				setSession(sess);
				if (m_importMode)
				{
					// Only import mode keeps a table of sessions per user ID, since only
					// switchUserContext reads it.
					m_sessions.put(new java.lang.Integer(userID), sess);
				}

				// Points m_viewSessions at this user's table. getViewSession reads m_viewSessions,
				// so this must happen before any view session is requested.
				setViewSessionTable(userID);
				// Stores the credentials so that reconnect() can resume this client session later.
				useConnection().saveSessionInfo(clientID, userName, mangledPassword);
				m_loggedOn = true;
				m_loginInfo = cmdmarshal.getLoginInfo();
			}
			else
			{
				CmdServerLogin logonUserCmd = new CmdServerLogin(loginID,	m_clientContext.getWorkStationID(), m_clientContext.getHostName(), userName,	mangledPassword);
				logonUserCmd.execute(useConnection(), null, 0, 0);
				// Servers below revision 100 report the repository GUID here instead of at connect
				// time, so getRepositoryID throws LOGON_REQUIRED until this line runs.
				m_repositoryID = logonUserCmd.getServerGuid();
				m_productCodes = logonUserCmd.getProductCodes();
				userID = logonUserCmd.getUserID();
				clientID = logonUserCmd.getClientID();
				
				/// <summary>Start a new process</summary>
				Server.Session sess = new Server.Session(this, clientID, userID);
				setSession(sess);
				if (m_importMode)
				{
					m_sessions.put(new java.lang.Integer(userID), sess);
				}

				setViewSessionTable(userID);
				useConnection().saveSessionInfo(clientID, userName, mangledPassword);
				m_loggedOn = true;
				m_loginInfo = logonUserCmd.getLoginInfo();
				// On servers below 100, connect() never enables MPX, so the profile is applied
				// here after logon. MPX failures are swallowed so that logon still succeeds.
				if (m_ConnectMPXProfile != null)
				{
					try
					{
						enableMPX(m_ConnectMPXProfile);
					}
					catch (MPXException)
					{
					}
				}
			}
			
			/// <summary>Initialize types and user accounts for this server</summary>
			initTypes();
			m_groups = new CacheRefCollection(getServerCacheManager().getGroupCache(), this);
			m_users = new CacheRefCollection(getServerCacheManager().getUserCache(), this);
			
			// Assigned last, so getLoggedInUserID stays -1 if any earlier step throws.
			m_userID = userID;
			return userID;
		}
		
		public virtual bool isLoggedOn()
		{
			return m_loggedOn;
		}
		
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual LoginInfo getLoginInfo()
		{
			return m_loginInfo;
		}
		
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual int getLoggedInUserID()
		{
			return m_userID;
		}
		
		/// <summary> Send email (to to, with carbon copy cc)</summary>
		/// <param name="to">list of users to whom the message will be sent
		/// </param>
		/// <param name="cc">list of users to whom the message will be sent
		/// </param>
		/// <param name="bcc">list of users who will be sent a blind carbon copy
		/// </param>
		/// <param name="body">text of message
		/// </param>
		/// <param name="subject">subject line for email message
		/// 
		/// 
		/// 
		/// </param>
		public virtual void sendMailFromView(View view, int[] to, int[] cc, int[] bcc, System.String subject, System.String body)
		{
			sendMailWithAttachments(view, to, cc, bcc, subject, body, null);
		}
		
		/// <summary> Send email (to to, with carbon copy cc)</summary>
		/// <param name="to">list of users to whom the message will be sent
		/// </param>
		/// <param name="cc">list of users to whom the message will be sent
		/// </param>
		/// <param name="bcc">list of users who will be sent a blind carbon copy
		/// </param>
		/// <param name="body">text of message
		/// </param>
		/// <param name="subject">subject line for email message
		/// </param>
		/// <param name="attachments">list of files attached to the message
		/// 
		/// </param>
		public virtual void sendMailWithAttachments(View view, int[] to, int[] cc, int[] bcc, System.String subject, System.String body, EmailAttachment[] attachments)
		{
			System.String[] itemTypes = new System.String[4];
			itemTypes[0] = getTypeNames().CHANGEREQUEST;
			itemTypes[1] = getTypeNames().TOPIC;
			itemTypes[2] = getTypeNames().TASK;
			itemTypes[3] = getTypeNames().AUDIT;
			
			CmdSendMail cmd = new CmdSendMail(to, cc, bcc, subject, body, attachments);
			
			// Pass this coommand to one of our transient types.  Although all
			// types support this command, we don ' t know one right off hand.
			// So we'll just cycle through some of the types we've
			for (int i = 0; i < itemTypes.Length; i++)
			{
				try
				{
					int tid = typeForName(itemTypes[i]).getClassID();
					cmd.execute(useConnection(), getSession().getID(), getViewSession(view).getID(), tid);
				}
				catch (TypeNotFoundException)
				{
					continue;
				}
				break;
			}
		}
		
		/// <summary> Get/Set filter lists.</summary>
		public virtual Filter[] getFilterList(Type type, bool pub)
		{
			java.util.Vector v = new java.util.Vector();
			Filter[] allT = type.getFilters();
			for (int n = 0; n < allT.Length; n++)
			{
				if (allT[n].isPublic() == pub)
				{
					v.addElement(allT[n]);
				}
			}
			Filter[] sublist = new Filter[v.size()];
			v.copyInto(sublist);
			return sublist;
		}
		
		/// <summary> Get a list of query objects</summary>
		public virtual QueryInfo[] getQueryList(Type type, bool pub)
		{
			java.util.Vector v = new java.util.Vector();
			QueryInfo[] allT = type.getQueries();
			for (int n = 0; n < allT.Length; n++)
			{
				if (allT[n].isPublic() == pub)
				{
					v.addElement(allT[n]);
				}
			}
			QueryInfo[] sublist = new QueryInfo[v.size()];
			v.copyInto(sublist);
			return sublist;
		}
		
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual bool isSyncStoredLocally()
		{
			return SystemRevisionNumbers.isClientManagedStatus(getRevisionLevel());
		}
		
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual FileBasedStatusManager getFileBasedStatusManager(View view)
		{
			return StatusMethod.getStatusManagerForView(view);
		}
		
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual FileSyncCache getFileSyncCache()
		{
			return m_syncCache;
		}
		
		private bool getCaseSens()
		{
			return getClientContext().getCaseSensitiveFileNames();
		}
		
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual void cacheStatusData(Folder folder, System.String localfile, StatusDataImpl statusData)
		{
			// Servers with client-managed status keep sync data in local files; others use the
			// in-memory FileSyncCache.
			if (isSyncStoredLocally())
			{
				try
				{
					getFileBasedStatusManager(((Item) folder).getView()).setFileSyncInfo(new java.io.File(localfile), statusData, getCaseSens());
				}
				catch (java.io.IOException ioe)
				{
					throw new SDKRuntimeException(Res.getString(ResIDs.STATUS_UPDATE_PROBLEM), ioe);
				}
			}
			else
			{
				m_syncCache.cacheStatusData(folder, localfile, statusData);
			}
		}
		
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual void deleteFileSyncInfo(Folder folder, System.String localfile, View view)
		{
			if (isSyncStoredLocally())
			{
				try
				{
					getFileBasedStatusManager(view).deleteFileSyncInfo(new java.io.File(localfile), getCaseSens());
				}
				catch (java.io.IOException ioe)
				{
					throw new SDKRuntimeException(Res.getString(ResIDs.STATUS_UPDATE_PROBLEM), ioe);
				}
			}
			else
			{
				m_syncCache.deleteFileSyncInfo(folder, localfile, view);
			}
		}
		
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual FileSyncInfo getFileSyncInfo(Folder folder, System.String localfile)
		{
			if (isSyncStoredLocally())
			{
				try
				{
					return getFileBasedStatusManager(((Item) folder).getView()).getFileSyncInfo(new java.io.File(localfile), getCaseSens());
				}
				catch (java.io.IOException ioe)
				{
					throw new SDKRuntimeException(Res.getString(ResIDs.STATUS_READ_PROBLEM), ioe);
				}
			}
			return m_syncCache.getFileSyncInfo(folder, localfile);
		}
		
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual void refreshFolders(java.util.Vector folderList)
		{
			if (isSyncStoredLocally())
			{
				// do nothing
			}
			else
			{
				m_syncCache.refreshFolders(folderList);
			}
		}
		
		public virtual void setForeignPassword(Project project)
		{
			setForeignPasswordExplicit(project.getConfigSource1(), project.getProjectType(), null);
		}
		
		public virtual void setForeignPasswordExplicit(System.String configPath, int type, System.String password)
		{
			ServerSession servSess = getSession();
			if (servSess == null)
				throw new IllegalStateException(Res.getString(ResIDs.LOGON_REQUIRED));
			sbyte[] mangledPassword = null;
			if (password != null)
				mangledPassword = UserAccount_Data.manglePassword(password);
			useConnection().setForeignPassword(servSess.getID(), configPath, type, mangledPassword);
		}
		
		public virtual bool isMailAvailable()
		{
			// Mail availability is asked of the server once and then cached for the life of this
			// object.
			if (m_mailAvailable == null)
			{
				CmdGetMailAvailability mg = new CmdGetMailAvailability();
				mg.execute(useConnection(), getSession().getID(), 0, 0);
				m_mailAvailable = new java.lang.Boolean(mg.getMailAvailable());
			}
			return m_mailAvailable.booleanValue();
		}
		
		public virtual System.String[] getEventHandlerInfoNames()
		{
			CmdGetEventHandlerNames cmd = new CmdGetEventHandlerNames(this);
			cmd.execute();
			// Rebuilt on each call, replacing earlier infos; getEventHandlerInfo calls it only
			// once, on first use.
			m_eventHandlerInfos = new java.util.Hashtable();
			System.String[] names = cmd.getNames();
			System.String[] descs = cmd.getDescriptions();
			for (int i = 0; i < names.Length; i++)
			{
				EventHandlerInfo info = new EventHandlerInfo(this, names[i], descs[i]);
				m_eventHandlerInfos.put(names[i], info);
			}
			return names;
		}
		
		public virtual EventHandlerInfo getEventHandlerInfo(System.String eventHandlerInfoName)
		{
			if (m_eventHandlerInfos == null)
				getEventHandlerInfoNames();
			return (EventHandlerInfo) m_eventHandlerInfos.get(eventHandlerInfoName);
		}
		
		/// <summary> Are built-in MPX services available?</summary>
		public virtual bool isMPXAvailable()
		{
			// MPX needs revision 80 or later and an installed "QuavavioMPX Transmitter" handler.
			if (m_revisionLevel >= 80)
			{
				EventHandlerInfo info = getEventHandlerInfo("QuavavioMPX Transmitter");
				return (info != null)?true:false;
			}
			return false;
		}
		
		/// <summary> Use the default built-in MPX profile.
		/// This profile will be cached locally.</summary>
		public virtual void enableMPX()
		{
			if (m_revisionLevel >= 80)
			{
				EventHandlerInfo info = getEventHandlerInfo("QuavavioMPX Transmitter");
				if (info != null)
				{
					System.String defaultProfile = (System.String) info.getProperty("ClientDefault");
					if (defaultProfile != null)
						enableMPX(defaultProfile);
					else
						MPXException.throwNoDefaultClientProfileException();
				}
				else
					MPXException.throwNotInstalledException();
			}
			else
				MPXException.throwNotSupportedException();
		}
		
		/// <summary> Use the built-in MPX profile specified by strProfileName.
		/// This profile will be cached locally.</summary>
		public virtual void enableMPX(System.String strProfileName)
		{
			if (m_revisionLevel >= 80)
			{
				EventHandlerInfo info = getEventHandlerInfo("QuavavioMPX Transmitter");
				if (info != null)
				{
					EventHandlerProfile profile = info.getProfile(strProfileName);
					if (profile != null)
						enableMPX(profile);
					else
						MPXException.throwNoSuchProfileException(strProfileName);
				}
				else
					MPXException.throwNotInstalledException();
			}
			else
				MPXException.throwNotSupportedException();
		}
		
		/// <summary> Sets the MPX profile for this server.  If the profile
		/// has the cache flag set then the profile will also be cached on the
		/// server side.
		/// </summary>
		public virtual void enableMPX(EventHandlerProfile profile)
		{
			if (m_revisionLevel >= 80)
			{
				getServerCacheManager().enableMPX(this, profile);
			}
			else
				MPXException.throwNotSupportedException();
		}
		
		/// <summary> Is MPX enabled for this server instance?</summary>
		/// <returns> true if an MPX profile has been applied and if 
		/// the server supports MPX.</returns>
		public virtual bool isMPXEnabled()
		{
			return getServerCacheManager().isMPXEnabled();
		}
		
		/// <summary> Ping the MPX server.
		/// Returns true if SDK MPX components are enabled and MPX server is responding.
		/// Note.</summary>
		public virtual bool isMPXResponding()
		{
			bool bResponding = false;
			try
			{
				pingMPXServer();
				bResponding = true;
			}
			catch (MPXException)
			{
			}
			return bResponding;
		}
		
		/// <summary> Ping the MPX server.
		/// Bust your butt if something goes wrong.</summary>
		public virtual void pingMPXServer()
		{
			getServerCacheManager().pingMPXServer();
		}
		
		/// <summary> Disable the built-in StarTeam MPX services, if enabled.
		/// </summary>
		public virtual void disableMPX()
		{
			getServerCacheManager().disableMPX();
		}
		
		/// <summary> Handle MPX events on the calling thread, pinging the server periodically,
		/// until interruptHandleEvents is called.</summary>
		public virtual void handleEvents()
		{
			// Runs on the caller's thread until interruptHandleEvents clears the flag. Only one
			// thread may run it at a time, and MPX plus an event queue must already exist.
			Thread currentThread = Thread.currentThread();
			long time = 0;
			
			lock (this)
			{
				if (m_handleEventsThread != null)
					throw new IllegalStateException(Res.getString(ResIDs.HANDLE_EVENTS_ALREADY_CALLED));
				if (!isMPXEnabled())
					throw new IllegalStateException(Res.getString(ResIDs.ENABLE_MPX_REQUIRED));
				if (m_eventQueue == null)
					throw new IllegalStateException(Res.getString(ResIDs.EVANT_HANDLERS_REQUIRED));
				
				// Ping interval in minutes: half of the inactivity timeout, rounded up, clamped to
				// 1..10. Example: a timeout of 15 gives (15+1)/2 = 8 minutes; a timeout of 60
				// gives 30, clamped to 10. With no timeout or a ServerException, 5 minutes is
				// used.
				int nMinutes = 5;
				try
				{
					int nTimeout = getAdministration().getConfiguration().getInactivityTimeout();
					if (nTimeout > 0)
					{
						nMinutes = (nTimeout + 1) / 2;
						// Give it a minute's grace.
						if (nMinutes < 1)
							nMinutes = 1;
						// don't ping any less often than every 10 minutes.
						if (nMinutes > 10)
							nMinutes = 10;
					}
				}
				catch (ServerException)
				{
				}
				// Converted to milliseconds for Thread.sleep, e.g. 8 minutes becomes 480000.
				time = nMinutes * 60 * 1000;
				
				m_handleEventsThread = currentThread;
				m_bHandleEvents = true;
			}
			
			// The flag is read outside the lock; interruptHandleEvents sets it false and
			// interrupts the sleep, so the loop exits after at most one more ping.
			while (m_bHandleEvents)
			{
				ping();
				try
				{
					Thread.sleep(time);
				}
				catch (java.lang.InterruptedException)
				{
				}
			}
			
			lock (this)
			{
				// Clears state only if this thread still owns the loop, so a later handleEvents
				// call is not reset by an older thread finishing.
				if (m_handleEventsThread == currentThread)
				{
					m_handleEventsThread = null;
					m_bHandleEvents = false;
				}
			}
		}
		
		/// <summary> Stop a running handleEvents loop.</summary>
		public virtual void interruptHandleEvents()
		{
			lock (this)
			{
				if (m_bHandleEvents && m_handleEventsThread != null)
				{
					m_bHandleEvents = false;
					m_handleEventsThread.interrupt();
				}
			}
		}
		
		/// <summary> Gets an object representing the event queue for this server.  If events have not yet been generated for this
		/// server (and the server is MPX-enabled) a new event queue is created.
		/// 
		/// Don't allow multiple create events.</summary>
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual MPXEventQueue getEventQueue()
		{
			// Double-checked under the lock so only one queue is created. The project and view
			// caches are created before the queue.
			if (m_eventQueue == null)
			{
				lock (this)
				{
					if (m_eventQueue == null)
					{
						Server_CacheManager cacheManager = getServerCacheManager();
						cacheManager.getProjectCache(this);
						cacheManager.getViewCache(this);
						
						m_eventQueue = new MPXEventQueue(getServerCacheManager());
					}
				}
			}
			return m_eventQueue;
		}
		
		//** Marshalers: simplify hooking up to SDK internals
		/// <summary> Adds a new MPXStatus listener to the list of listeners requesting MPX status updates for this server</summary>
		/// <param name="listener">the MPXStatusListener instance to be added</param>
		public virtual void addMPXStatusListener(MPXStatusListener listener)
		{
			getMPXStatusMarshaler().addListener(listener);
		}
		/// <summary> Removes an MPXStatus listener from the list of listeners requesting MPX status updates for this server</summary>
		/// <param name="listener">the MPXStatusListener instance to be removed</param>
		public virtual void removeMPXStatusListener(MPXStatusListener listener)
		{
			getMPXStatusMarshaler().removeListener(listener);
		}
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual MPXStatus_Marshaler getMPXStatusMarshaler()
		{
			// Each marshaler is created lazily once under the server lock.
			if (m_MPXStatusMarshaler == null)
			{
				lock (this)
				{
					if (m_MPXStatusMarshaler == null)
						m_MPXStatusMarshaler = new MPXStatus_Marshaler(this);
				}
			}
			return m_MPXStatusMarshaler;
		}
		
		/// <summary> Adds a new ServerControl listener to this server object
		/// </summary>
		public virtual void addServerControlListener(ServerControlListener listener)
		{
			getServerControlEventMarshaler().addListener(listener);
		}
		/// <summary> Removes a ServerControl listener
		/// </summary>
		public virtual void removeServerControlListener(ServerControlListener listener)
		{
			getServerControlEventMarshaler().removeListener(listener);
		}
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual ServerControlEvent_Marshaler getServerControlEventMarshaler()
		{
			if (m_serverControlEventMarshaler == null)
			{
				lock (this)
				{
					if (m_serverControlEventMarshaler == null)
						m_serverControlEventMarshaler = new ServerControlEvent_Marshaler(this);
				}
			}
			return m_serverControlEventMarshaler;
		}
		/// <summary> Adds a new client type listener to this server.  Since listeners are "Client-based"
		/// and not "Server-based", you only need to call .AddServerTypeListener exactly once
		/// (not once per server).
		/// </summary>
		public virtual void addTypeListener(TypeListener listener)
		{
			getTypeEventMarshaler().addListener(listener, null);
		}
		/// <summary> Removes a client type listener
		/// </summary>
		public virtual void removeTypeListener(TypeListener listener)
		{
			getTypeEventMarshaler().removeListener(listener, null);
		}
		/// <summary> Return the type event invoker for all events this server generates.</summary>
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual TypeEvent_Marshaler getTypeEventMarshaler()
		{
			if (m_typeEventMarshaler == null)
			{
				lock (this)
				{
					if (m_typeEventMarshaler == null)
						m_typeEventMarshaler = new TypeEvent_Marshaler(this);
				}
			}
			return m_typeEventMarshaler;
		}
		/// <summary> Adds a new client type listener to this server.  Since listeners are "Client-based"
		/// and not "Server-based", you only need to call .AddServerUserListener exactly once
		/// (not once per server).
		/// </summary>
		public virtual void addUserListener(UserListener listener)
		{
			getUserEventMarshaler().addListener(listener);
		}
		/// <summary> Removes a client user listener
		/// </summary>
		public virtual void removeUserListener(UserListener listener)
		{
			getUserEventMarshaler().removeListener(listener);
		}
		/// <summary> Return the user event invoker for this server</summary>
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual UserEvent_Marshaler getUserEventMarshaler()
		{
			if (m_userEventMarshaler == null)
			{
				lock (this)
				{
					if (m_userEventMarshaler == null)
						m_userEventMarshaler = new UserEvent_Marshaler(this);
				}
			}
			return m_userEventMarshaler;
		}
		/// <summary> Adds a new client project listener to this server.  Since listeners are "Client-based"
		/// and not "Server-based", you only need to call .AddServerProjListener exactly once
		/// (not once per server).
		/// </summary>
		public virtual void addProjectListener(ProjectListener listener)
		{
			getProjectEventMarshaler().addListener(listener, null);
		}
		/// <summary> Removes a client project listener
		/// </summary>
		public virtual void removeProjectListener(ProjectListener listener)
		{
			getProjectEventMarshaler().removeListener(listener, null);
		}
		/// <summary> Return the project event invoker for this server</summary>
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
		internal virtual ProjectEvent_Marshaler getProjectEventMarshaler()
		{
			if (m_projectEventMarshaler == null)
			{
				lock (this)
				{
					if (m_projectEventMarshaler == null)
						m_projectEventMarshaler = new ProjectEvent_Marshaler(this);
				}
			}
			return m_projectEventMarshaler;
		}
		
		//** Keep-Alive support
		/// <summary> Get the keep-alive interval for this server rounded up to a whole number of minutes.
		/// If the keep-alive interval is less than 1 minute return the default interval.
		/// The default interval is 5 minutes or a smaller value as determined from the inactivity timeout
		/// value as follows:  ping every (inactivitytimeout in minutes + 1)/2, not less than 1 minute and
		/// not more than 10 minutes.
		/// 
		/// 
		/// </summary>
		/// <returns> the keep-alive interval in minutes.
		///     
		/// </returns>
		public virtual int getKeepAliveInterval()
		{
			/// <summary>Assume a 5 minute server timeout</summary>
			int keepAliveSecs = m_nKeepAliveMinutes;
			// A stored interval below 1 means none was set, so the default derived from the
			// server's inactivity timeout is used. Despite the variable name, the value is in
			// minutes.
			if (keepAliveSecs < 1)
			{
				keepAliveSecs = 5;
				try
				{
					int itimeout = getAdministration().getConfiguration().getInactivityTimeout();
					// is there a timeout
					if (itimeout > 0)
					{
						// Same rule as handleEvents: a timeout of 7 gives (7+1)/2 = 4 minutes,
						// clamped to 1..10.
						keepAliveSecs = (itimeout + 1) / 2;
						// give it a minute's grace
						if (keepAliveSecs < 1)
							keepAliveSecs = 1;
						// don't ping any less often than every 10 minutes
						if (keepAliveSecs > 10)
							keepAliveSecs = 10;
					}
				}
				catch (ServerException)
				{
				}
			}
			return keepAliveSecs;
		}
		/// <summary> Set the keep-alive interval for this server.  If the keep-alive interval is less
		/// than 1 minute set the interval to the default interval.  The default interval is
		/// 5 minutes or as determined by the server's configured inactivity timeout.
		/// 
		/// If the keep-alive thread is running, stop it, change the interval and start it again.
		/// 
		/// 
		/// </summary>
		/// <param name="nMinutes"> the keep-alive interval in minutes.
		/// </param>
		/// <returns>   nothing.
		///     
		/// </returns>
		public virtual void setKeepAliveInterval(int nMinutes)
		{
			m_nKeepAliveMinutes = nMinutes;
			// Restarting the thread is the only way the new interval takes effect, because the
			// runner reads the interval once when it starts.
			if (isKeepAlive())
			{
				lock (this)
				{
					if (m_keepAliveThread != null)
					{
						setKeepAlive(false);
						setKeepAlive(true);
					}
				}
			}
		}
		/// <summary> Get the current state of the keep-alive thread.  Returns true if the keep-alive thread
		/// is active, false if not.
		/// 
		/// 
		/// </summary>
		/// <returns>   true if the keep-alive thread is active, otherwise false.
		///     
		/// </returns>
		public virtual bool isKeepAlive()
		{
			return (m_keepAliveThread != null)?true:false;
		}
		/// <summary> Turn on or off the keep-alive thread.  The keep-alive thread logs a "ping" message to
		/// the remote server at about half the interval of the server-side inactivity timeout
		/// with a minimum of 1 minute and maximum of 10 minutes.  Each ping causes the
		/// server to restart its inactivity timer for this client.
		/// 
		/// There is no dependency on the actual timeout value maintained by the server.  Instead, when
		/// enabled, the keep-alive thread sends a ping every 5 minutes by default;  when the
		/// setval is changed, its effect on the next ping interval is reflected immediately.
		/// 
		/// 
		/// if false: force the keep-alive thread to terminate.  This should be done
		/// before logging off from a server to prevent spurious pings being logged from
		/// this session and to ensure shutdown even if ping() fails to detect an error condition
		/// due to an error in the server.
		/// 
		/// </summary>
		/// <param name="bKeepAlive">   if true: start the keep-alive thread.
		/// </param>
		/// <returns>   nothing.
		///     
		/// </returns>
		public virtual void setKeepAlive(bool bKeepAlive)
		{
			// Starting is idempotent: a second true call keeps the existing thread.
			lock (this)
			{
				if (bKeepAlive)
				{
					/// <summary>start keepalive</summary>
					if (m_keepAliveThread == null)
					{
						m_keepAliveThread = new Thread(new Server.KeepAliveRunner(this));
						// Daemon thread, so it never keeps the process alive on exit.
						m_keepAliveThread.setDaemon(true);
						m_keepAliveThread.start();
					}
				}
				else
				{
					/// <summary>stop keepalive</summary>
					if (m_keepAliveThread != null)
					{
						// The runner waits on its own thread monitor, releasing it, so this Enter
						// does not block on the wait and notifyAll wakes the runner. Clearing the
						// field then makes the runner's loop condition false, and it exits.
						System.Object TryEnter_object = m_keepAliveThread;
						System.Threading.Monitor.Enter(TryEnter_object);
						try
						{
							ObjectImpl.notifyAll(m_keepAliveThread);
							m_keepAliveThread = null;
						}
						finally
						{
							System.Threading.Monitor.Exit(TryEnter_object);
						}
					}
				}
			}
		}
	
		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(com.ms.vjsharp.cor.JavaFlags.PRIVATEMASK)]
		private void initMembers()
		{
			this.m_connection = null;
			this.m_ConnectMPXProfile = null;
			this.m_componentInfo_Retrieved = false;
			this.m_componentInfo = new java.util.Hashtable();
			this.m_projects = null;
			this.m_types = null;
			this.m_typeNames = null;
			this.m_destIDCache = new java.util.Hashtable();
			this.m_features = null;
			this.m_users = null;
			this.m_groups = null;
			// Revision -1 means not connected; every revision-gated check fails until connect sets
			// the real value.
			this.m_revisionLevel = -1;
			this.m_commandAPIRevision = "1.0";
			this.m_propertyNames = null;
			this.m_propertyEnums = null;
			this.m_impl = null;
			this.m_groupInfo_Retrieved = false;
			this.m_loggedOn = false;
			this.m_loginInfo = null;
			this.m_compressionLevel = 0;
			this.m_algorithmID = null;
			this.m_syncCache = null;
			this.m_admin = new ServerAdministration(this);
			this.m_mailAvailable = null;
			this.m_protocol = Server.m_defaultProtocol;
			this.m_isConnected = false;
			this.m_importMode = false;
			this.m_clientContext = new ClientContext();
			this.m_userID = -1;
			this.m_eventHandlerInfos = null;
			// Empty rather than null, so hasProductCode works before logon.
			this.m_productCodes = new int[0];
			this.m_serverCacheManager = null;
			// Small tables for session bookkeeping: capacity 2 with load factor 0.5.
			this.m_sessions = new java.util.Hashtable(2, (float) 0.5);
			this.m_userToViewSessionTable = new java.util.Hashtable(2, (float) 0.5);
			this.m_handleEventsThread = null;
			this.m_bHandleEvents = false;
			this.m_eventQueue = null;
			this.m_MPXStatusMarshaler = null;
			this.m_serverControlEventMarshaler = null;
			this.m_typeEventMarshaler = null;
			this.m_userEventMarshaler = null;
			this.m_projectEventMarshaler = null;
			this.m_keepAliveThread = null;
			this.m_nKeepAliveMinutes = 0;
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PROTECTED | com.ms.vjsharp.cor.JavaFlags.SYNTHETIC | com.ms.vjsharp.cor.JavaFlags.MANGLED)]
		protected internal virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		///////////////////////////////////////////////////////////////////////
		//////// Session
		///////////////////////////////////////////////////////////////////////
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.INNERCLASS), Inner, JavaInterfaces("1;com/quavavio/starteam/ServerSession;")]
		internal class Session : ServerSession
		{
			private GUID m_clientID;  // client's GUID instance
			private int m_userID;     // StarTeam's application user ID

			private Server m_server;
			
			[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PACKAGEORPROTECTED)]
			internal Session(Server server, GUID clientID, int userid):base()
			{
				m_server = server;
				ObjectImpl.getClass(server);
				m_clientID = clientID;
				m_userID = userid;
			}
			
			/// <summary> Return the client ID attached to the session</summary>
			public virtual GUID getID()
			{
				return m_clientID;
			}
			
			/// <summary> Return an integer representation of the current user id</summary>
			public virtual int getUserID()
			{
				return m_userID;
			}
			
			/// <summary> Return String representation of ServerSession</summary>
			public override System.String ToString()
			{
				java.lang.StringBuffer result = new java.lang.StringBuffer(200);
				result.append("Server session: ID=");
				result.append(getID());
				result.append(", UserID=");
				result.append(getUserID());
				return result.ToString();
			}
			
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PROTECTED | com.ms.vjsharp.cor.JavaFlags.SYNTHETIC | com.ms.vjsharp.cor.JavaFlags.MANGLED)]
			protected internal virtual System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}
		
		///////////////////////////////////////////////////////////////////////
		//////// Keepalive thread
		///////////////////////////////////////////////////////////////////////
		[JavaFlags(com.ms.vjsharp.cor.JavaFlags.INNERCLASS), JavaInterfaces("1;java/lang/Runnable;"), Inner]
		internal class KeepAliveRunner : java.lang.Runnable
		{
			private Server m_server;

			public virtual void  run()
			{
				Thread me = Thread.currentThread();
				int keepalivemillis = m_server.getKeepAliveInterval();
				// Minutes to milliseconds, e.g. 5 becomes 300000. The value is read once, so later
				// interval changes need a thread restart.
				keepalivemillis *= 60 * 1000;
				// Exits once setKeepAlive(false) clears or replaces the server's thread field. A
				// restart creates a new thread, so the old runner stops.
				while (me == m_server.m_keepAliveThread)
				{
					m_server.ping();
					try
					{
						lock (me)
						{
							ObjectImpl.wait(me, keepalivemillis);
						}
					}
					catch (java.lang.InterruptedException)
					{
					}
				}
			}
			
			public KeepAliveRunner(Server server):base()
			{
				m_server = server;
				ObjectImpl.getClass(server);
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(com.ms.vjsharp.cor.JavaFlags.PROTECTED | com.ms.vjsharp.cor.JavaFlags.SYNTHETIC | com.ms.vjsharp.cor.JavaFlags.MANGLED)]
			protected internal virtual System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[JavaFlags(com.ms.vjsharp.cor.JavaFlags.MANGLED | com.ms.vjsharp.cor.JavaFlags.PUBLIC)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
	}
}
