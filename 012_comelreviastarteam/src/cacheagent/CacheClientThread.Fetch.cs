using com.ms.vjsharp.lang;
namespace com.elrevia.starteam.cacheagent
{
	public partial class CacheClientThread
	{
		/// <summary>
		/// Hands this worker one list of MD5s to fetch over the given connection and returns at
		/// once; isFetching stays true until the list is done.
		/// </summary>
		public virtual void  startMD5Fetch(System.String serverGUID, CacheRequestList requestList, CacheClientCallback clientCallback, HTTPClient httpClient, System.String publicMD5List)
		{
			lock (m_requestLock)
			{
				m_serverGUID = serverGUID;
				m_requestList = requestList;
				m_clientCallback = clientCallback;
				m_httpClient = httpClient;
				m_publicMD5List = publicMD5List;
				m_bFetching = true;
				m_bHaveFetchRequest = true;
				ObjectImpl.notifyAll(m_requestLock);
			}
		}

		/// <summary>
		/// Tells start that the thread runs, then fetches each list it is handed until stopped,
		/// waking the client after each one.
		/// </summary>
		public override void  run()
		{
			lock (m_startLock)
			{
				m_bRunning = true;
				ObjectImpl.notifyAll(m_startLock);
			}
			while (!m_bStopping)
			{
				lock (m_requestLock)
				{
					if (!m_bHaveFetchRequest)
					{
						try
						{
							ObjectImpl.wait(m_requestLock, SLEEP_WAIT_MILLI);
						}
						catch (java.lang.InterruptedException)
						{
						}
						continue;
					}
					m_bHaveFetchRequest = false;
					m_bFetchStarted = true;
				}
				m_httpClient.fetchMD5List(m_serverGUID, m_requestList, m_clientCallback, m_publicMD5List);
				lock (m_cacheClient)
				{
					m_bFetching = false;
					ObjectImpl.notifyAll(m_cacheClient);
				}
			}
			m_bRunning = false;
		}
	}
}
