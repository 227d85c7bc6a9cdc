/*
 * Worker thread that CacheClient uses to fetch one batch of MD5s at a time over its own
 * HTTPClient. Each thread takes a sequential ID from a class-wide counter, and start does not
 * return until m_bRunning is set, waiting on m_startLock between checks. CacheClient polls
 * isFetching to decide when to take back the worker and its connection, and stopThread only sets
 * m_bStopping.
 */
#pragma warning disable 108
using java.lang;
using java.io;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
namespace com.elrevia.starteam.cacheagent
{
	[JavaFlags(32)]
	public partial class CacheClientThread : java.lang.Thread
	{
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [JavaFlags(32778)]
        private static java.lang.Class classLock = java.lang.Class.FromType(typeof(CacheClientThread));
 
		private static int g_nextThreadID;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[JavaFlags(40)]
		public static int getNextThreadID()
		{
			// Both the synchronized attribute and the class-wide lock serialize the
			// post-increment, so IDs are unique within the process and start at 0.
			lock (classLock)
			{
				return g_nextThreadID++;
			}
		}

        [JavaFlags(24)]
		public const long SLEEP_WAIT_MILLI = (long) (500L);
		private int m_threadID;
		private bool m_bRunning;
		private bool m_bFetching;
		private bool m_bFetchStarted;
		private bool m_bStopping;
		private bool m_bHaveFetchRequest;
		private CacheClient m_cacheClient;
		/// <summary>
		/// Monitor that start waits on until m_bRunning becomes true.
		/// </summary>
		private System.Object m_startLock;
		private System.Object m_requestLock;
		private HTTPClient m_httpClient;
		private CacheClientCallback m_clientCallback;
		private CacheRequestList m_requestList;
		private System.String m_publicMD5List;
		private System.String m_serverGUID;
		
		
		[JavaFlags(0)]
		public CacheClientThread(CacheClient cacheClient) : base("CacheClientThread")
		{
			// The ID is drawn before any other field is set, so every instance consumes a number
			// even if it is never started.
			m_threadID = CacheClientThread.getNextThreadID();
			m_bRunning = false;
			m_bFetching = false;
			m_bFetchStarted = false;
			m_bStopping = false;
			m_bHaveFetchRequest = false;
			m_cacheClient = null;
			m_startLock = new System.Object();
			m_requestLock = new System.Object();
			m_httpClient = null;
			m_clientCallback = null;
			m_requestList = null;
			m_publicMD5List = null;
			m_serverGUID = null;
			m_cacheClient = cacheClient;
		}
		
		[JavaFlags(0)]
		public virtual int getThreadID()
		{
			return m_threadID;
		}
		
		[JavaFlags(0)]
		public virtual System.Object getStartLock()
		{
			return m_startLock;
		}
		
		[JavaFlags(0)]
		public virtual System.Object getRequestLock()
		{
			return m_requestLock;
		}
		
		[JavaFlags(0)]
		public virtual HTTPClient getHttpClient()
		{
			return m_httpClient;
		}
		
		[JavaFlags(0)]
		public virtual bool  isFetching()
		{
			return m_bFetching;
		}
		
		public override void  start()
		{
			base.start();
			// m_bRunning is checked both before and while holding m_startLock, so start returns as
			// soon as the flag is seen; an interrupted wait is logged and the loop checks again.
			while (!m_bRunning)
			{
				lock (m_startLock)
				{
					try
					{
						if (!m_bRunning)
							ObjectImpl.wait(m_startLock);
					}
					catch (java.lang.InterruptedException e)
					{
						CacheClient.log("CacheClientThread.startLock wait: " + e);
					}
				}
			}
		}
		
		[JavaFlags(0)]
		public virtual void  stopThread()
		{
			// Only sets the flag; it neither interrupts nor joins the thread.
			m_bStopping = true;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public new System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
