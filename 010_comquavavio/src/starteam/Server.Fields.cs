// Members of the partial class in Server.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.starteam.vts.comm;

	public partial class Server
	{
		/// <summary>
		/// Sends a ping in the current session.
		/// </summary>
		/// <returns> true if the server answered; false if it did not or is not connected </returns>
		public virtual bool ping()
		{
			if (!isConnected() || m_connection == null)
			{
				return false;
			}
			try
			{
				ServerSession session = getSession();
				CmdPingServer cmd = new CmdPingServer();
				cmd.execute(useConnection(), session == null ? null : session.getID(), 0, 0);
				return true;
			}
			catch (System.Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Logs off, closes the connection and drops the sessions. The cache manager is released;
		/// it stays in the shared collection for a later connection to the same server. Nothing
		/// is sent if the server is not connected, and a failed log-off does not stop the close.
		/// </summary>
		public virtual void disconnect()
		{
			setKeepAlive(false);
			interruptHandleEvents();
			lock (this)
			{
				if (m_connection != null)
				{
					ServerSession session = getSession();
					if (m_loggedOn && session != null)
					{
						try
						{
							new CmdServerLogOff().execute(useConnection(), session.getID(), 0, 0);
						}
						catch (System.Exception)
						{
						}
					}
					m_connection.close();
					m_connection = null;
				}
				if (m_serverCacheManager != null)
				{
					Server_CacheManagerCollection.release(m_serverCacheManager);
					m_serverCacheManager = null;
				}
				setSession(null);
				m_sessions.clear();
				m_userToViewSessionTable.clear();
				m_loggedOn = false;
				m_isConnected = false;
			}
		}
	}
}
