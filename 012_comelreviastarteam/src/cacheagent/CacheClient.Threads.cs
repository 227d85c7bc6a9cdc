namespace com.elrevia.starteam.cacheagent
{
	public partial class CacheClient
	{
		/// <summary>
		/// Stops the idle worker threads and closes the idle connections.
		/// </summary>
		public virtual void  stopThreads()
		{
			while (!m_workerStack.empty())
				((CacheClientThread) m_workerStack.pop()).stopThread();
			while (!m_connStack.empty())
				((HTTPClient) m_connStack.pop()).closeConnection();
		}
	}
}
