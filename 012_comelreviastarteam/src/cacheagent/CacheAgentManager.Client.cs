namespace com.elrevia.starteam.cacheagent
{
	public partial class CacheAgentManager
	{
		/// <summary>
		/// The client of the cache agent named in the options, else of the one nearest the server,
		/// made once; null when the agent is switched off, none is found or it does not answer,
		/// and then checkout fetches from the server.
		/// </summary>
		public virtual CacheClient getCacheClient(com.quavavio.starteam.Server server, System.String serverGUID, com.elrevia.starteam.gui.model.ErrorHandler handle)
		{
			if (!m_enabled)
				return null;
			if (m_cacheClient == null)
			{
				if (m_caAddress != null && m_caAddress.Length > 0)
					m_cacheClient = new CacheClient(m_caAddress, m_caPort > 0 ? m_caPort : (short) DEFAULT_CA_PORT, m_numThreads);
				else
				{
					CacheAgentInfo[] agents = CacheAgentFinder.findCacheAgents(serverGUID, null);
					if (agents == null || agents.Length == 0)
						return null;
					m_cacheClient = new CacheClient(agents[0].getAddresses(), agents[0].getPort(), m_numThreads);
				}
				if (!m_cacheClient.pingCacheAgent())
				{
					m_cacheClient.stopThreads();
					m_cacheClient = null;
				}
			}
			return m_cacheClient;
		}
	}
}
