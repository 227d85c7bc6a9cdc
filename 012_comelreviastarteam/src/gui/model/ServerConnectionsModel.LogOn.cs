using System;
using com.ms.vjsharp.lang;

using java.util;

using com.quavavio.starteam;

namespace com.elrevia.starteam.gui.model
{
	public partial class ServerConnectionsModel
	{
		/// <summary>
		/// Logs the cached session on again if it is not logged on, with the cached user and
		/// password; false when the server refuses them.
		/// </summary>
		private bool ensureLoggedOn(ServerGroup sg, ServerInfo info, PasswordChooser newPassword, bool alwaysShow, ErrorHandler handler)
		{
			Server server = sg.getServer();
			if (server.isLoggedOn())
				return true;
			if (null == sg.getPassword())
				return false;
			try
			{
				if (!server.isConnected())
					server.connect();
				server.logOn(sg.getUserName(), sg.getPassword());
			}
			catch (LogonException)
			{
				return false;
			}
			sg.setLogOnTime(new Date());
			enableMPX(server, info, handler);
			return true;
		}

		/// <summary>
		/// Opens a new session: the user and password given (or the helper tool's), else those
		/// the authenticator asks the user for. A refused logon is reported and, with an
		/// authenticator, asked for again; a cancelled prompt gives null. The new session is
		/// cached under the server's description and the user name.
		/// </summary>
		private Server logOnServer(PasswordAuthenticator authenticator, System.String username, System.String pwd, ServerInfo info, PasswordChooser newPassword, bool alwaysShow, ErrorHandler handler)
		{
			System.String user = username;
			System.String password = pwd;
			if (null == user)
				user = getDefaultUserName(info);
			if (null == password && null != user)
				password = getDefaultPassword(info);
			while (true)
			{
				if (null != authenticator && (alwaysShow || null == user || null == password))
				{
					PasswordAuthentication auth = authenticator.getPasswordAuthentication(new PasswordAuthenticatorContext(info, user, getCachedUsers(info)));
					if (null == auth)
						return null;
					user = auth.getUserName();
					password = auth.getPassword();
					if (auth.isSetCredentialsOn())
						setToolbarCredentials(info, user, password);
				}
				if (null == user || null == password)
					return null;
				Server server = new Server(info.getHost(), java.lang.Integer.parseInt(info.getEndpoint()), info.getEncryption(), info.isCompression(), info.getConnectionType());
				try
				{
					server.connect();
					server.logOn(user, password);
				}
				catch (LogonException e)
				{
					handler.handleError(null, null, e, null, null, 0, 0, ErrorHandler.ERROR);
					if (null == authenticator)
						return null;
					alwaysShow = true;
					continue;
				}
				enableMPX(server, info, handler);
				addToCache(info, user, password, server);
				return server;
			}
		}

		/// <summary>
		/// While the helper tool runs, its user for the server joins the cached users (with a
		/// session not yet logged on).
		/// </summary>
		private void addToolbarUserToCache(ServerInfo info)
		{
			System.String user = getDefaultUserName(info);
			if (null == user || null != findServerGroup(info, user))
				return;
			Server server = new Server(info.getHost(), java.lang.Integer.parseInt(info.getEndpoint()), info.getEncryption(), info.isCompression(), info.getConnectionType());
			addToCache(info, user, getDefaultPassword(info), server);
		}
	}
}
