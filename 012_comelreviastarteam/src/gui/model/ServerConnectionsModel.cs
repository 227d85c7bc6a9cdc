using System;
using com.ms.vjsharp.lang;

using java.util;
using java.lang;

using com.quavavio.starteam;

namespace com.elrevia.starteam.gui.model
{
	public partial class ServerConnectionsModel
	{
		/// <summary>
		/// <HTML_HTML>
		/// </summary>
		private const System.String HTML_HTML = "<html>";

		/// <summary>
		/// <BODY>
		/// </summary>
		private const System.String HTML_BODY = "<body>";

		/// <summary>
		/// <BR>
		/// </summary>
		private const System.String HTML_BR = "<BR>";

		/// <summary>
		/// </HTML_HTML>
		/// </summary>
		private const System.String HTML_HTML_CLOSE = "</html>";

		/// <summary>
		/// </BODY>
		/// </summary>
		private const System.String HTML_BODY_CLOSE = "</body>";

		/// <summary>
		/// <RC2_ECB
		/// </summary>
		private const System.String RC2_ECB_ENC = "RC2_ECB";

		/// <summary>
		/// RC2_CBC
		/// </summary>
		private const System.String RC2_CBC_ENC = "RC2_CBC";

		/// <summary>
		/// RC2_CFB
		/// </summary>
		private const System.String RC2_CFB_ENC = "RC2_CFB";

		/// <summary>
		/// RC4
		/// </summary>
		private const System.String RC4_ENC = "RC4";

		/// <summary>
		/// Empty string ("")
		/// </summary>
		private const System.String EMPTY_STRING = "";

		/// <summary>
		/// "NULL"
		/// </summary>
		private const System.String NULL_ENC = "NULL";

		/// <summary>
		/// "("
		/// </summary>
		private const System.String LPAREN = "(";

		/// <summary>
		/// ")"
		/// </summary>
		private const System.String RPAREN = ")";

		private const System.String DEFAULT_OPTION_VALUE_1 = "1";

		/// <summary>
		/// Maps each server description to a Vector of ServerGroup entries, one per user name; the
		/// newest group is inserted at index 0.
		/// </summary>
		private Hashtable m_allServers;
		private static ServerConnectionsModel m_singleton;
		private static readonly System.Object sync = new System.Object();
		private bool m_serverLocked;
		private bool m_ignoreLocked;
		private bool m_modeSetSuccessfully;

        /// <summary>
        /// Gets the default ServerConnectionsModel singleton instance.
        /// </summary>
        /// <returns>The default ServerConnectionsModel singleton instance.</returns>
		public static ServerConnectionsModel getDefault()
		{
            // Double-checked creation: the unlocked test skips the lock once the instance exists,
            // and the second test inside the lock stops two threads from both creating one.
            if (m_singleton == null)
            {
                lock (sync)
                {
                    if (m_singleton == null)
                        m_singleton = new ServerConnectionsModel();
                }
            }
            return m_singleton;
		}

		public ServerConnectionsModel()
		{
			m_serverLocked		= false;
			m_ignoreLocked		= false;
			m_modeSetSuccessfully = false;
			m_allServers		= new Hashtable();
		}

        /// <summary>
        /// Attempts to log to to the server specified by the given ServerInfo instance.
        /// </summary>
        /// <param name="info">A ServerInfo instance containing the server connection data.</param>
        /// <param name="authenticator">A PasswordAuthenticator to use when logging on.</param>
        /// <param name="newPassword">A PasswordChooser to use to prompt the user if the password
        /// has expired.</param>
        /// <param name="alwaysShow">A flag representing whether or not the user should always
        /// be required to logon. If <CODE>true</CODE>, user will be prompted even if a default
        /// user exists. If <CODE>false</CODE>, no user prompting will occur if a default user
        /// exists.</param>
        /// <param name="handler">An ErrorHandler which handles users errors that may be encountered during the 
        /// log on process.</param>
        /// <returns>A connected and authenticated Server instance.</returns>
		public Server logOn(ServerInfo info, 
			PasswordAuthenticator authenticator,
			PasswordChooser newPassword,
			bool alwaysShow,
			ErrorHandler handler)
		{
			return logOn(info, authenticator, null, null, newPassword, alwaysShow, handler);
		}

        /// <summary>
        /// Attempts to log to to the server specified by the given ServerInfo instance.
        /// </summary>
        /// <param name="info">A ServerInfo instance containing the server connection data.</param>
        /// <param name="authenticator">A PasswordAuthenticator to use when logging on.</param>
        /// <param name="username">A username to use when prompting the user for log in information.</param>
        /// <param name="newPassword">A PasswordChooser to use to prompt the user if the password
        /// has expired.</param>
        /// <param name="alwaysShow">A flag representing whether or not the user should always
        /// be required to logon. If <CODE>true</CODE>, user will be prompted even if a default
        /// user exists. If <CODE>false</CODE>, no user prompting will occur if a default user
        /// exists.</param>
        /// <param name="handler">An ErrorHandler which handles users errors that may be encountered during the 
        /// log on process.</param>
        /// <returns>A connected and authenticated Server instance.</returns>
		public Server logOn(ServerInfo info, 
			PasswordAuthenticator authenticator,
			System.String username,
			PasswordChooser newPassword,
			bool alwaysShow,
			ErrorHandler handler)
		{
			return logOn(info, authenticator, username, null, newPassword, alwaysShow, handler);
		}

        /// <summary>
        /// Attempts to log to to the server specified by the given ServerInfo instance.
        /// </summary>
        /// <param name="info">A ServerInfo instance containing the server connection data.</param>
        /// <param name="authenticator">A PasswordAuthenticator to use when logging on.</param>
        /// <param name="username">A username to use when prompting the user for log in information.</param>
        /// <param name="pwd">A password to use when logging on.</param>
        /// <param name="newPassword">A PasswordChooser to use to prompt the user if the password
        /// has expired.</param>
        /// <param name="alwaysShow">A flag representing whether or not the user should always
        /// be required to logon. If <CODE>true</CODE>, user will be prompted even if a default
        /// user exists. If <CODE>false</CODE>, no user prompting will occur if a default user
        /// exists.</param>
        /// <param name="handler">An ErrorHandler which handles users errors that may be encountered during the 
        /// log on process.</param>
        /// <returns>A connected and authenticated Server instance.</returns>
		public Server logOn(ServerInfo info, 
			PasswordAuthenticator authenticator,
            System.String username,
            System.String pwd,
			PasswordChooser newPassword,
			bool alwaysShow,
			ErrorHandler handler)
		{
			return logOn(info, authenticator, username, pwd, newPassword, alwaysShow, handler, false);
		}

        /// <summary>
        /// Attempts to log to to the server specified by the given ServerInfo instance.
        /// </summary>
        /// <param name="info">A ServerInfo instance containing the server connection data.</param>
        /// <param name="authenticator">A PasswordAuthenticator to use when logging on.</param>
        /// <param name="username">A username to use when prompting the user for log in information.</param>
        /// <param name="pwd">A password to use when logging on.</param>
        /// <param name="newPassword">A PasswordChooser to use to prompt the user if the password
        /// has expired.</param>
        /// <param name="alwaysShow">A flag representing whether or not the user should always
        /// be required to logon. If <CODE>true</CODE>, user will be prompted even if a default
        /// user exists. If <CODE>false</CODE>, no user prompting will occur if a default user
        /// exists.</param>
        /// <param name="handler">An ErrorHandler which handles users errors that may be encountered during the 
        /// log on process.</param>
        /// <param name="forceUser"><CODE>true</CODE> forces the user specified in the username param
        /// to log on. <CODE>false</CODE> will force a default user, if one exists.</param>
        /// <returns>A connected and authenticated Server instance.</returns>
		public Server logOn(ServerInfo info, 
			PasswordAuthenticator authenticator,
            System.String username,
            System.String pwd,
			PasswordChooser newPassword,
			bool alwaysShow,
			ErrorHandler handler,
			bool forceUser)
		{
			// Reset on every call; getDefaultServer and logOnServer may set it, and when it ends
			// up true no fresh logon is tried and null is returned.
			m_serverLocked = false;
			// An explicit user and password pins the logon to that user and refreshes the cached
			// password, so the cached group is retried with the new one.
			if(null != username && null != pwd)
			{
				forceUser = true;
				setNewCachedPassword(info, username, pwd);
			}
			// Without a user name there is nothing to force, so the default-user and
			// any-cached-group paths are allowed.
			if(null == username)
				forceUser = false;

			// When alwaysShow is false a cached or default-user session is reused before any
			// prompt; a non-null result returns straight away.
			if(!alwaysShow)
			{
				Server server = getDefaultServer(info, username, newPassword, handler, forceUser);
				if(null != server)
					return server;
			}

			// A locked server ends the attempt here, so logOnServer does not prompt against it.
			if(!m_serverLocked)
				return logOnServer(authenticator, username, pwd, info, newPassword, alwaysShow, handler);
			return null;
		}

        /// <summary>
        /// Indicates whether or not the last mode change (using MPX) was successful.
        /// This value is refreshed every time a connect action is executed if the user
        /// has MPX enabled in the client options.
        /// </summary>
        /// <returns>True if the most recent mode change (using MPX) was successful.</returns>
		public bool getModeSetSuccessfully()
		{
			return m_modeSetSuccessfully;
		}

        /// <summary>
        /// Removes the ServerGroup corresponding to the specified ServerInfo instance.
        /// If the ServerGroup has open views associated with it, these will become unusable.
        /// </summary>
        /// <param name="info">The ServerInfo instance indicating the ServerGroup to remove.</params>
		public void remove(ServerInfo info)
		{
			// Entries are keyed by description, so only a server saved under this exact
			// description is found.
			object o = m_allServers.get(info.getDescription());
			if(null != o)
			{
				Vector v = (Vector)o;
				// Every user's session for this description is disconnected before the whole entry
				// is dropped, so views still holding those servers lose their connection.
				for(int i = 0; i < v.size(); i++)
				{
					ServerGroup sg = (ServerGroup)v.elementAt(i);
					sg.getServer().disconnect();
				}
				m_allServers.remove(info.getDescription());
			}
		}

        /// <summary>
        /// Removes the ServerGroup corresponding to the specified Server instance.
        /// If the ServerGroup has open views associated with it, these will become unusable.
        /// If the server is <CODE>null</CODE> the method immediately returns.
        /// </summary>
        /// <param name="server">The Server instance identifying the ServerGroup to remove.</param>
		public void removeServer(Server server)
		{
			if(null != server)
			{
				Enumeration keys = m_allServers.keys();
				while(keys.hasMoreElements())
				{
					// Stops at the first group whose Server is the same instance (reference
					// equality); only that group is removed and the description key stays, even if
					// its Vector is now empty.
					Vector groups = (Vector)m_allServers.get((System.String)keys.nextElement());
					for(int i = 0; i < groups.size(); i++)
					{
						ServerGroup group = (ServerGroup)groups.elementAt(i);
						if(server == group.getServer())
						{
							server.disconnect();
							groups.removeElementAt(i);
							return;
						}
					}
				}
			}
		}

        /// <summary>
        /// Renames the ServerGroup. If a ServerGroup does not exist for given ServerInfo instance, 
        /// method returns.
        /// </summary>
        /// <param name="old">The ServerInfo instance corresponding to the ServerGroup to rename.</param>
        /// <param name="current">The new ServerInfo instance desribing the new name.</param>
		public void rename(ServerInfo old, ServerInfo current)
		{
			// Equal infos need no change. With the same host and endpoint the cached sessions are
			// still valid and move to the new description; otherwise they point at another server
			// and are disconnected and dropped.
			if(!old.Equals(current))
				if(StringImpl.equals(old.getHost(), current.getHost())
					&& StringImpl.equals(old.getEndpoint(), current.getEndpoint()))
				{
					object o = m_allServers.remove(old.getDescription());
					if(null != o)
						m_allServers.put(current.getDescription(), o);
				}
				else remove(old);
		}

        /// <summary>
        /// Registers the presence of an object against the ServerGroup corresponding
        /// to the given Server instance to indicate that the object is using that ServerGroup.
        /// If no ServerGroup exists against the Server instance, the method returns.
        /// </summary>
        /// <param name="s">The Server instance corresponding to the ServerGroup.</param>
        /// <param name="object">The object to register against the ServerGroup.</param>
		public void register(Server s, object @object)
		{
            // Registrations are counted per group; an object that is registered twice needs two
            // releases because Vector.removeElement removes only one match.
            ServerGroup sg = findGroupForServer(s);
            if(null != sg)
                sg.register(@object);
		}

        /// <summary>
        /// Removes the registration of a registered object against a ServerGroup corresponding
        /// to the given Server instance. If no ServerGroup exists against the Server instance,
        /// the method returns.
        /// </summary>
        /// <param name="s">The Server instance corresponding to the ServerGroup.</param>
        /// <param name="object">The object to release against the ServerGroup.</param>
		public void release(Server s, object @object)
		{
            ServerGroup sg = findGroupForServer(s);
            if(null != sg)
            {
                // The connection is closed as soon as the last registered object is released.
                sg.release(@object);
                if(!sg.hasHandles())
                    s.disconnect();
            }
		}

		/// <summary>
		/// Disconnects a server that no registered object is using; a server with no cached group
		/// is always disconnected.
		/// </summary>
		public void disconnectIfNeeded(Server s)
		{
            if(null != s)
            {
                ServerGroup sg = findGroupForServer(s);
                if(null != sg)
                {
                    if (!sg.hasHandles())
                        s.disconnect();
                }
                else
                    s.disconnect();
            }
		}

        /// <summary>
        /// Closes all connections to logged on servers.
        /// </summary>
		public void disconnectAllServers()
		{
			Enumeration keys = m_allServers.keys();
			while(keys.hasMoreElements())
			{
				Vector groups = (Vector)m_allServers.get((System.String)keys.nextElement());
                // Null checks guard against keys without a Vector and null elements, which the
                // other loops over m_allServers do not allow for.
                if(null != groups)
                {
                    for(int i = 0; i < groups.size(); i++)
                    {
                        ServerGroup group = (ServerGroup)groups.elementAt(i);
                        if(null != group)
                            group.getServer().disconnect();
                    }
                }
			}
		}

        /// <summary>
        /// Looks for a description that is consistent with ServerList.addServer(ServerInfo info)
        /// </summary>
        /// <param name="server">The Server in question.</param>
        /// <returns>The description, or null if none is found.</returns>
		public System.String findDescriptionForServer(Server server)
		{
			// Returns the description key under which the given Server instance is cached, matched
			// by reference; null if it is not cached.
			if(null == server)
				return null;
			Enumeration keys = m_allServers.keys();
			while(keys.hasMoreElements())
			{
				object key = keys.nextElement();
				Vector groups = (Vector)m_allServers.get(key);
				for(int i = 0; i < groups.size(); i++)
				{
					ServerGroup group = (ServerGroup)groups.elementAt(i);
					if(server == group.getServer())
						return (System.String)key;
				}
			}
			return null;
		}

        /// <summary>
        /// This method returns the user name and password for
        /// the cached server group containing the given Server INSTANCE.
        /// It is no guarantee that the server instance is actively connected.
        /// Side Note: This does not check to see if the server instance passed
        /// in is a match for any password the value this server instance had in the past.
        /// </summary>
        /// <param name="server">The server instance to find the user name/password for.</param>
        /// <returns>If found in the cache, this is a two element array, where index 0 is the user
        /// name used for logging in the server, and index 1 is the password used. if not found
        /// null is returned.</returns>
		public System.String[] getCredentialsForServer(Server server)
		{
			if(null == server)
				return null;
			Enumeration keys = m_allServers.keys();
			while(keys.hasMoreElements())
			{
				object key = keys.nextElement();
				Vector groups = (Vector)m_allServers.get(key);
				for(int i = 0; i < groups.size(); i++)
				{
					ServerGroup group = (ServerGroup)groups.elementAt(i);
					if(server == group.getServer())
					{
						// Index 0 holds the user name and index 1 the password exactly as cached,
						// which may be stale if the password has since changed on the server.
						System.String[] a = new System.String[2];
						a[0] = group.getUserName();
						a[1] = group.getPassword();
						return a;
					}
				}
			}
			return null;
		}

        /// <summary>
        /// Returns the logon time associated for the server group
        /// containing the given Server instance. If no server group is
        /// found with which the Server instance is associated, null is
        /// returned.
        /// </summary>
        /// <param name="s">The server in question.</param>
        /// <returns>The time Date instance representing the time logged on. Null if no server group exists.</returns>
		public Date findLogOnTimeForServer(Server server)
		{
            ServerGroup sg = findGroupForServer(server);
            if(null != sg)
                return sg.getLogOnTime();
            return null;
		}

        /// <summary>
        /// Retrieves the cached password for a ServerGroup corresponding
        /// to the given ServerInfo instance and username.
        /// </summary>
        /// <param name="info">The ServerInfo instance for the ServerGroup to look up.</param>
        /// <param name="user">The user to look up for the ServerGroup.</param>
        /// <returns>The password if found, <CODE>null</CODE> if not found.</returns>
		public System.String getCachedPassword(ServerInfo info, System.String user)
		{
			ServerGroup sg = findServerGroup(info, user);
			if(null != sg)
				return sg.getPassword();
			return null;
		}

        /// <summary>
        /// Determines if the server represented by the passed in ServerInfo instance
        /// and username represents a server that has previously been connected to.
        /// </summary>
        /// <param name="info">The ServerInfo instance descibing the host and port of the server to look up.</param>
        /// <param name="user">The user of the server to look up.</param>
        /// <returns><CODE>True</CODE> if the server is connected, <CODE>false</CODE> if it is not.</returns>
		public bool isServerConnected(ServerInfo info, System.String user)
		{
			ServerGroup sg = findServerGroup(info, user);
			if(null != sg)
			{
				// Counts as connected if objects are still registered or the server is logged on;
				// only a group with neither is reported as not connected.
				return (!sg.hasHandles() && !sg.getServer().isLoggedOn()) ? false : true;
			}
			return false;
		}

        /// <summary>
        /// Retrieves the current logged on instance of a server corresponding to the
        /// passed in ServerInfo instance and user.
        /// </summary>
        /// <param name="info">The ServerInfo instance corresponding with the host of the server to look up.</param>
        /// <param name="user">The user of the server to look up.</param>
        /// <returns>The logged on server, or <CODE>null</CODE> if not found, as indicated by the passed in
        /// ServerInfo and user.</returns>
		public Server findActiveServer(ServerInfo info, System.String user)
		{
			ServerGroup sg = findServerGroup(info, user);
			if(null != sg)
			{
				Server s = sg.getServer();
				if(s.isLoggedOn())
					return s;
			}
			return null;
		}

        /// <summary>
        /// Retrieves the current logged on instance of a server corresponding to the
        /// passed in ServerInfo instance.
        /// </summary>
        /// <param name="info">The ServerInfo instance corresponding with the host of the server to look up.</param>
        /// <returns>The logged on server, or <CODE>null</CODE> if not found, as indicated by the passed in
        /// ServerInfo.</returns>
		public Server findActiveServer(ServerInfo info)
		{
			// Returns the first logged-on server for this description in cache order, which favors
			// the most recently added user.
			object o = m_allServers.get(info.getDescription());
			if(null != o)
			{
				Vector groups = (Vector)o;
				for(int i = 0; i < groups.size(); i++)
				{
					ServerGroup group = (ServerGroup)groups.elementAt(i);
					Server s = group.getServer();
					if(s.isLoggedOn())
						return s;
				}
			}
			return null;
		}
        
        /// <summary>
        /// Retrieves all the logged on servers.
        /// </summary>
        /// <returns>An array of all of the logged on servers.</returns>
		public Server[] getActiveServers()
		{
			Vector v = new Vector();
			Enumeration e = m_allServers.keys();
			object key;
			Vector groups;
			ServerGroup group;
			Server s;

			while(e.hasMoreElements())
			{
				key = e.nextElement();
				groups = (Vector)m_allServers.get((System.String)key);
				for(int i = 0; i < groups.size(); i++)
				{
					group = (ServerGroup)groups.elementAt(i);
					s = group.getServer();
					if(s.isLoggedOn())
						v.addElement(s);
				}
			}
			// Only logged-on servers are copied; groups whose servers are disconnected are skipped
			// but stay cached.
			Server[] servers = new Server[v.size()];
			v.copyInto(servers);
			return servers;
		}

        /// <summary>
        /// Retrieves the cached server users for a server corresponding to the given ServerInfo instance.
        /// If not ServerGroup cache exists, an empty array is returned. If the username for the Toolbar is not
        /// in the list of Server users, it is added.
        /// </summary>
        /// <param name="info">The ServerInfo instance corresponding with the host and user of the server to look up.</param>
        /// <returns>An array of usernames corresponding the given ServerInfo instance.'</returns>
		public System.String[] getCachedUsers(ServerInfo info)
        {
            // Side effect: before the cache is read, the helper tool's user is added to it, so the
            // returned names can include that user.
            ServerConnectionsModel localMe = this;

            // An empty array, not null, is returned for a null info or an unknown description.
            System.String[] users = new System.String[0];
            if (null != info)
            {
                localMe.addToolbarUserToCache(info);
                object o = m_allServers.get(info.getDescription());
                if (null != o)
                {
                    Vector groups = (Vector)o;
                    users = new System.String[groups.size()];
                    for (int i = 0; i < groups.size(); i++)
                    {
                        ServerGroup group = (ServerGroup)groups.elementAt(i);
                        users[i] = group.getUserName();
                    }
                }
            }
            return users;
        }

        /// <summary>
        /// This function returns a count of the number of connections cached for the specified
        /// host and port specified by the passed in ServerInfo instance.
        /// </summary>
        /// <param name="info">The ServerInfo instance representing the host and port for which to look up the number of connections.</param>
        /// <param name="connectedOnly">Whether or not to only count the connected connections.</param>
		public int numConnections(ServerInfo info, bool connectedOnly)
		{
			// info must not be null because its description is read without a check.
			object o = m_allServers.get(info.getDescription());
			if(null != o)
			{
				Vector groups = (Vector)o;
				// With connectedOnly false every cached group counts, logged on or not; for
				// example three cached users with one logged on give 3, or 1 with connectedOnly
				// true.
				if(!connectedOnly)
					return groups.size();
				int n			= 0;
				for(int i		= 0; i < groups.size(); i++)
				{
					ServerGroup group = (ServerGroup)groups.elementAt(i);
					if(group.getServer().isLoggedOn())
						n++;
				}
				return n;
			}
			return 0;
		}

        /// <summary>
        /// Retrieves the cached user name for a given Server instance if one exists.
        /// </summary>
        /// <param name="s">The Server instance whose user name should be found.</param>
        /// <returns>The user name for the given Server, null if no user is found.</returns>
		public System.String getUserName(Server s)
		{
            ServerGroup sg = findGroupForServer(s);
            if(null != sg)
                return sg.getUserName();
            return null;
		}

        /// <summary>
        /// Indicates whether or not a server (i.e. user) has been forced off.
        /// </summary>
        /// <param name="server">The server that would be checked for a force off.</param>
        public bool forcedOff(Server server)
		{
			// Any user-account call works as a probe: if it throws a server or command exception,
			// the session is treated as forced off.
			try
			{
				server.getMyUserAccount();
				return false;
			}
			catch(ServerException)
			{
				return true;
			}
			catch(com.quavavio.starteam.vts.comm.CommandException)
			{
				return true;
			}
		}

        /// <summary>
        /// Builds the HTML tooltip. The default user from the helper tool is listed first with the
        /// default symbol; when there is none, the first other cached user gets the symbol.
        /// </summary>
        public System.String getDefaultServerTooltip(ServerInfo info)
        {
            if(null == info)
                return null;
            object o = m_allServers.get(info.getDescription());
            System.String defUser = getDefaultUserName(info);
            System.String[] users = getCachedUsers(info);
            System.String toolTip = HTML_HTML + HTML_BODY
                + Res.formatKey(ResIDs.SERVER_UTIL_TOOLTIP_SERVER_DISPLAY, new object[] { info.getDescription(), info.getHost() })
                + HTML_BR 
                + Res.formatKey(ResIDs.SERVER_UTIL_TOOLTIP_ACTIVE_USER_COUNT, new object[] { new java.lang.Integer(users.Length) })
                + HTML_BR;
            bool defString = false;
            if(null != defUser)
            {
                toolTip = toolTip + Res.formatKey(ResIDs.SERVER_UTIL_TOOLTIP_USER_DISPLAY, new object[] { defUser, Res.getString(ResIDs.SERVER_UTIL_TOOLTIP_DEFAULT_USER_SYMBOL) }) + HTML_BR;
                defString = true;
            }
            for(int i = 0; i < users.Length; i++)
                if(!StringImpl.equalsIgnoreCase(users[i], defUser))
                {
                    System.String defstring = EMPTY_STRING;
                    if(!defString)
                    {
                        defstring = Res.getString(ResIDs.SERVER_UTIL_TOOLTIP_DEFAULT_USER_SYMBOL);
                        defString = true;
                    }
                    toolTip = toolTip + Res.formatKey(ResIDs.SERVER_UTIL_TOOLTIP_USER_DISPLAY, new object[] { users[i], defstring }) + HTML_BR;
                }

            toolTip = toolTip + HTML_BR + Res.formatKey(ResIDs.SERVER_UTIL_TOOLTIP_DEFAULT_USER_MSG, new object[] { Res.getString(ResIDs.SERVER_UTIL_TOOLTIP_DEFAULT_USER_SYMBOL) })
                + HTML_BODY_CLOSE + HTML_HTML_CLOSE;
            return toolTip;
        }

		public System.String getDefaultServerString(Server server)
		{
			// Gives "(user)" for a logged-on server and "" otherwise; a logged-on server that is
			// not cached gives "(null)".
			if (server.isLoggedOn())
				return LPAREN + getUserName(server) + RPAREN;
			return EMPTY_STRING;
		}

		public System.String getDefaultUserName(ServerInfo info)
		{
			// The helper tool's credentials are only read while it is running; otherwise there is
			// no default user.
			if(isToolbarRunning())
			{
				return SBToolbarIF.fetchUserName(info.getHost(), info.getEndpoint());
			}
			return null;
		}
 
		public bool isToolbarRunning()
		{
			return SBToolbarIF.sbToolbarIsRunning();
		}

		public bool isToolbarInstalled()
		{
			return SBToolbarIF.sbToolbarIsInstalled();
		}

		public bool startToolbar()
		{
			return SBToolbarIF.startSBToolbar();
		}

		private ServerGroup findServerGroup(ServerInfo info, System.String username)
		{
			object o = m_allServers.get(info.getDescription());
			if(null != o)
			{
				Vector groups = (Vector)o;
				for(int i = 0; i < groups.size(); i++)
				{
					ServerGroup group = (ServerGroup)groups.elementAt(i);
					// User names are matched without regard to case, so "Bob" and "bob" share one
					// group.
					if(StringImpl.equalsIgnoreCase(username, group.getUserName()))
						return group;
				}
			}
			return null;
		}

        private ServerGroup findGroupForServer(Server server)
        {
            if(null == server)
                return null;
            Enumeration keys = m_allServers.keys();
			while(keys.hasMoreElements())
			{
				Vector groups = (Vector)m_allServers.get((System.String)keys.nextElement());
				for(int i = 0; i < groups.size(); i++)
				{
					ServerGroup group = (ServerGroup)groups.elementAt(i);
					if(server == group.getServer())
						return group;
				}
			}
            return null;
        }

		/// <summary>
		/// Disconnects and removes only the first group for this user; the description key stays
		/// even when its Vector becomes empty.
		/// </summary>
		private void remove(ServerInfo info, System.String username)
		{
			object o = m_allServers.get(info.getDescription());
			if(null != o)
			{
				Vector v = (Vector)o;
				for(int i = 0; i < v.size(); i++)
				{
					ServerGroup sg = (ServerGroup)v.elementAt(i);
					if(StringImpl.equalsIgnoreCase(username, sg.getUserName()))
					{
						Server s = sg.getServer();
						s.disconnect();
						v.removeElementAt(i);
						break;
					}
				}
			}
		}

		private void addToCache(ServerInfo	info, 
								System.String		username, 
								System.String		password, 
								Server		s)
		{
            ServerConnectionsModel localMe = this;

			ServerGroup sg = localMe.findServerGroup(info, username);
			// An existing group for this user is kept as it is, so the password and Server passed
			// in are dropped when the user is already cached.
			if(null == sg)
			{
				Vector v = (Vector)m_allServers.get(info.getDescription());
				if(null == v)
				{
					v = new Vector();
					m_allServers.put(info.getDescription(), v);
				}
				sg = new ServerGroup(this, username, password, s);
				sg.setLogOnTime(new Date());
				// Inserting at index 0 puts the newest session first, so the any-group search in
				// getDefaultServer tries it first.
				v.insertElementAt(sg, 0);
			}
		}

		private Server getDefaultServer(ServerInfo		info, 
										System.String		username,
										PasswordChooser newPassword,
										ErrorHandler	handler,
										bool			forceUser)
		{
            ServerConnectionsModel localMe = this;
			object o = m_allServers.get(info.getDescription());
			ServerGroup sg;
			
			// Step one: a forced user reuses only its own cached group. On failure the group is
			// removed, unless the server is locked.
			if(forceUser && null != username)
			{
				sg = localMe.findServerGroup(info, username);
				if(null != sg)
				{
					if(localMe.ensureLoggedOn(sg, info, newPassword, false, handler))
						return sg.getServer();
					// A locked server with m_ignoreLocked set still hands back the cached server,
					// even though it is not logged on.
					if(m_serverLocked && m_ignoreLocked)
						return sg.getServer();
					if(!m_serverLocked)
						localMe.remove(info, username);
				}
			}

			System.String defUser = getDefaultUserName(info);
			// Step two applies when a default user exists and either no user is forced or the
			// forced user is that default user (ignoring case).
			if(null != defUser && !forceUser || 
				null != defUser && null != username && StringImpl.equalsIgnoreCase(defUser, username))
			{
				sg = localMe.findServerGroup(info, defUser);
				if(null != sg)
				{
					if(localMe.ensureLoggedOn(sg, info, newPassword, false, handler))
						return sg.getServer();
					if(m_serverLocked && m_ignoreLocked)
						return sg.getServer();
					if(!m_serverLocked)
						localMe.remove(info, defUser);
				}
				if(!m_serverLocked)
				{
					// A null authenticator and password are passed here so the logon relies on the
					// helper tool's default credentials.
					Server defServer = localMe.logOnServer(null, username, null, info, newPassword, false, handler);
					if(null != defServer)
						return defServer;
				}
			}
			// Step three is skipped for a forced user or a locked server; every cached group is
			// tried in order and failed ones are removed as it goes.
			if(null != o && !m_serverLocked && !forceUser)
			{
				Vector v = (Vector)o;
				int l = v.size();
				for(int i = 0; i < l; i++)
				{
					ServerGroup group = (ServerGroup)v.elementAt(i);
					if(localMe.ensureLoggedOn(group, info, newPassword, false, handler))
						return group.getServer();
					if(m_serverLocked && m_ignoreLocked)
						return group.getServer();
					if(!m_serverLocked)
					{			
						// The index and the length are both stepped back after removal, so the
						// element shifted into slot i is not skipped.
						v.removeElementAt(i);
						i--;
						l--;
					}
				}
			}
			return null;
		}

        private void enableMPX(Server server, ServerInfo info, ErrorHandler handler)
        {
            ServerConnectionsModel localMe = this;
            try
            {
                // MPX is turned on only when the client option allows it and the server offers it;
                // the server is connected first because the availability check needs a connection.
                if(localMe.isClientMPXEnabled())
                {
                    if(!server.isConnected())
                        server.connect();
                    if(server.isMPXAvailable())
                    {
                        System.String prof = info.getMPXProfileName();
                        // A null or empty profile name falls back to the default MPX profile.
                        if( null == (prof) || StringImpl.equals(prof, EMPTY_STRING))
                            server.enableMPX();
                        else
                            server.enableMPX(prof);
                    }
                }
            }
            catch(ServerException e)
            {
                // Failures are passed to the handler and not thrown, so a logon still goes on when
                // MPX cannot be enabled.
                handler.handleError(null, null, e, null, null, 0, 0, ErrorHandler.ERROR);
            }
            catch(MPXException e)
            {
                if(e.getErrorCode() == 12)
                    handler.handleMessage(null, Res.getString(ResIDs.SERVER_UTIL_MPX_MULTICAST_NOT_SUPPORTED_INFO_MSG), null, 0, 0, ErrorHandler.INFORMATION);
                else
                    handler.handleMessage(null, Res.getString(ResIDs.SERVER_UTIL_MPX_NOT_STARTED_INFO_MSG), null, 0, 0, ErrorHandler.INFORMATION);
            }
        }

        private bool isClientMPXEnabled()
        {
            try
            {
                com.quavavio.starteam.StarTeamClientOptions options = com.quavavio.starteam.StarTeamClientOptions.getDefault();
                options.reloadIfNeeded();
                // The option defaults to "1", so a missing setting means MPX is enabled; an IO
                // failure while reloading the options means it is disabled.
                System.String s = options.getOption("Workspace::Falcon", DEFAULT_OPTION_VALUE_1);
                return StringImpl.equals(s, DEFAULT_OPTION_VALUE_1);
            }
            catch(java.io.IOException)
            {
                return false;
            }
        }

		private void setNewCachedPassword(ServerInfo info, System.String username, System.String password)
		{
            ServerConnectionsModel localMe = this;
			ServerGroup sg = localMe.findServerGroup(info, username);
			// The cached password is replaced only for an idle group, one with no registered
			// objects and not logged on, so live sessions keep the credentials they used.
			if(null != sg && !sg.hasHandles() && !sg.getServer().isLoggedOn() && 
				!StringImpl.equals(sg.getPassword(), password))
			{
				sg.setPassword(password);
			}
		}

		private System.String getDefaultPassword(ServerInfo info)
		{
			if(isToolbarRunning())
			{
				return SBToolbarIF.fetchPassword(info.getHost(), info.getEndpoint());
			}
			return null;
		}

		private void setToolbarCredentials(ServerInfo info, System.String username, System.String password)
		{
			if(isToolbarInstalled())
			{
				bool running = isToolbarRunning();
				// The helper tool is started on demand; credentials are sent only if it is
				// installed and is, or becomes, running.
				if (!running)
					running = startToolbar();
				if (running)
					SBToolbarIF.setToolbarCredentials(info.getHost(), info.getEndpoint(), username, password);
			}
		}

		/// <summary>
		/// One user's session on a server: its credentials, the Server, the logon time and the
		/// objects currently using it.
		/// </summary>
		private class ServerGroup
		{
			private System.String m_userName;
			private System.String m_password;
			private Server m_server;
			private Vector m_handles;
			private Date m_date;
			private ServerConnectionsModel m_model;

			public ServerGroup(ServerConnectionsModel model, System.String userName, System.String password, Server server)
			{
				m_model = model;
				m_userName = userName;
				m_password = password;
				m_server = server;
				m_handles = new Vector();
			}

			public System.String getUserName()
			{
				return m_userName;
			}

			public System.String getPassword()
			{
				return m_password;
			}

			public Server getServer()
			{
				return m_server;
			}

			public Date getLogOnTime()
			{
				return m_date;
			}

			public void setUserName(System.String userName)
			{
				m_userName = userName;
			}

			public void setPassword(System.String password)
			{
				m_password = password;
			}

			public void setServer(Server server)
			{
				m_server = server;
			}

			public void setLogOnTime(Date date)
			{
				m_date = date;
			}

			public void register(object @object)
			{
				m_handles.addElement(@object);
			}

			public void release(object @object)
			{
				m_handles.removeElement(@object);
			}

	        /// <summary>
	        /// The handle count decides idleness: release and disconnectIfNeeded disconnect the
	        /// server once it reaches zero.
	        /// </summary>
	        public bool hasHandles()
	        {
	            return ( m_handles.size() > 0 ? true : false );
	        }
	    }
	}
}
