/*
 * Fetches files from a remote cache agent by MD5. fetchRequestList completes empty-file requests
 * locally through the callback, then fetchFilesHTTP splits the remaining distinct MD5s into
 * batches of CRLF-separated public MD5 strings. Every batch except the last goes to a pooled
 * CacheClientThread worker, the last runs on the calling thread, and the caller then waits on this
 * object until no worker is still fetching. HTTP connections and worker threads are reused through
 * two stacks, and the ClientRequestStopper given to each new HTTPClient exposes the shared
 * m_bCancelRequest flag that cancelRequest sets.
 */
#pragma warning disable 108
using java.lang;
using java.net;
using java.util;
using java.io;
using com.quavavio.util;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

namespace com.elrevia.starteam.cacheagent
{
	
	public partial class CacheClient : System.Object
	{
		[JavaFlags(16)]
		public const short DEFAULT_MAX_THREADS = (short) (5);
		/// <summary>
		/// Minimum number of MD5s per thread; fetchFilesHTTP divides the MD5 count by this value to
		/// pick the number of threads.
		/// </summary>
		private const short DEFAULT_MIN_THREAD_FILES = (short) (5);
		public static readonly System.SByte[] EMPTY_FILE_MD5;
		public static readonly MD5 EmptyFileMD5;
		[JavaFlags(24)]
		private const int BUFFER_SIZE = 65536;
		/// <summary>
		/// Shared by all instances; log writes nothing until setLog supplies a stream.
		/// </summary>
		private static java.io.PrintStream g_logOut;
		private System.String m_caAddress;
		private short m_caPort;
		private short m_maxFetchThreads;
		private short m_minThreadFiles;
		/// <summary>
		/// Read through ClientRequestStopper by connections already handed out; cancelRequest sets
		/// it and fetchRequestList clears it before each HTTP fetch.
		/// </summary>
		private bool m_bCancelRequest;
		private System.String m_localIPAddress;
		private java.util.Stack m_workerStack;
		private java.util.Stack m_connStack;

		public CacheClient(System.String caAddress, short caPort, short maxThreads)
		{
			m_caAddress = caAddress;
			m_caPort = caPort;
			// A zero or negative maxThreads falls back to 5 fetch threads.
			if (maxThreads <= 0)
				m_maxFetchThreads = (short) (5);
			else
				m_maxFetchThreads = maxThreads;
			m_minThreadFiles = (short) (5);
			m_bCancelRequest = false;
			m_workerStack = new java.util.Stack();
			m_connStack = new java.util.Stack();
			try
			{
				// If the local host cannot be resolved, the address is kept as an empty string
				// instead of failing construction.
				m_localIPAddress = (java.net.InetAddress.getLocalHost()).getHostAddress();
			}
			catch (java.net.UnknownHostException)
			{
				m_localIPAddress = "";
			}
		}
		
		[JavaFlags(8)]
		public static void  log(System.String message)
		{
			if (g_logOut != null)
				g_logOut.println(message);
		}
		
		public virtual bool  addCacheFile(System.String localFileName, MD5 rawMD5)
		{
			log("Add file to remote Cache Agent NYI.");
			return false;
		}
		
		public virtual void  cancelRequest()
		{
			m_bCancelRequest = true;
		}
		
		[JavaFlags(0)]
		public virtual void  fetchEmptyFile(CacheRequestList requestList, CacheRequest request, CacheClientCallback clientCallback)
		{
			// No bytes are fetched for this request: the receiver is finished at once and the
			// request is marked complete. A null receiver instead marks the request failed with
			// FailIOError.
			CacheClientReceiver receiver = clientCallback.startRequest((CacheRequest) request);
			if (receiver == null)
			{
				requestList.setRequestStatus(request, (int) (CacheRequest.RequestFailed), (int) (CacheRequest.FailIOError));
				return ;
			}
			receiver.finish();
			requestList.setRequestStatus(request, (int) (CacheRequest.RequestComplete), (int) (CacheRequest.NoFailure));
		}
		
		public virtual bool  fetchRequestList(System.String serverGUID, CacheRequestList requestList, CacheClientCallback clientCallback)
		{
			// Counts distinct raw MD5s, not requests, because several requests can share one MD5.
			int requestCount = requestList.getMD5Count();
			if (requestCount == 0)
			{
				return true;
			}
			
			// Process any entries refering to an empty file
			// since we already know the MD5
			// Do this by calling into the ClientCallback
			java.util.Vector v = requestList.getMD5Vector(CacheClient.EmptyFileMD5);
			if (v != null)
			{
				// All empty-file requests share one table entry, so the distinct count drops by
				// exactly one however many such requests there are.
				requestCount--;
				int size = v.size();
				for (int i = 0; i < size; i++)
				{
					CacheRequest request = (CacheRequest) v.elementAt(i);
					fetchEmptyFile(requestList, request, clientCallback);
				}
			}
			// If the empty file was the only MD5, no connection is opened at all.
			if (requestCount == 0)
			{
				return true;
			}
			// A cancel left over from an earlier call is cleared before this fetch starts.
			m_bCancelRequest = false;
			this.fetchFilesHTTP(serverGUID, requestList, clientCallback);
			return true;
		}
		
		private void  fetchFilesHTTP(System.String serverGUID, CacheRequestList requestList, CacheClientCallback clientCallback)
		{
			// The count is worked out again here because fetchRequestList does not pass its own
			// count in.
			int requestCount = requestList.getMD5Count();
			if (requestList.getMD5Vector(CacheClient.EmptyFileMD5) != null)
				requestCount--;
			// Example: 23 MD5s with a minimum of 5 per thread gives 23/5 = 4 threads, capped at
			// m_maxFetchThreads; fewer than 5 MDs gives 0, which is raised to 1.
			int threadCount = requestCount / m_minThreadFiles;
			if (threadCount == 0)
				threadCount = 1;
			else if (threadCount > m_maxFetchThreads)
				threadCount = m_maxFetchThreads;
			// Continuing the example, 23/4 = 5 MD5s per thread, and the remainder goes to the last
			// batch; a single thread takes everything.
			int requestsPerThread = (threadCount > 1?requestCount / threadCount:requestCount);
			// Only a request count of zero reaches this, and it keeps the per-thread size at least
			// 1.
			if (requestsPerThread == 0)
				requestsPerThread = 1;
			CacheClientThread[] workerPool = null;
			// Only threadCount - 1 workers are needed because the last batch runs on the calling
			// thread.
			if (threadCount > 1)
			{
				int size = threadCount - 1;
				if (size >= 0)
				{
				}
				else
					throw new java.lang.NegativeArraySizeException();
				workerPool = new CacheClientThread[size];
			}
			
			java.util.Enumeration e = requestList.getMD5s();
			int firstRequest = 0;
			java.lang.StringBuffer requests = new java.lang.StringBuffer();
			MD5 md5 = null;
			for (int i = 0; i < threadCount; i++)
			{
				int numRequests;
				// The last batch takes whatever is left: with 23 MD5s and 4 threads the batches
				// are 5, 5, 5 and 8.
				if (i == threadCount - 1)
					numRequests = requestCount - firstRequest;
				else
					numRequests = requestsPerThread;
				// One buffer is reused for every batch, so it is emptied before each batch is
				// built.
				requests.setLength(0);

				int j = 0;

				while (j < numRequests)
				{
					md5 = (MD5) e.nextElement();
					// The empty-file MD5 is skipped without counting toward j, so the batch still
					// collects numRequests real MD5s.
					if (md5.Equals(CacheClient.EmptyFileMD5))
						continue;
					
					java.util.Vector vector = requestList.getMD5Vector(md5);
					
					// Only the first request's public MD5 is sent, since every request under one
					// raw MD5 derives the same public MD5 from it.
					CacheRequest request = (CacheRequest) vector.elementAt(0);
					
					System.String publicMD5 = request.getPublicMD5();
					
					requests.append(publicMD5 + "\r\n");
					j++;
				}

				firstRequest += numRequests;
						
				HTTPClient httpClient = getClientConnection();
						
				if (i < threadCount - 1)
				{
					// A worker gets its own connection and fetches in the background; both stay
					// checked out until the wait loop below collects them.
					workerPool[i] = getWorkerThread();
					workerPool[i].startMD5Fetch(serverGUID, requestList, clientCallback, httpClient, System.Convert.ToString(requests));
				}
				else
				{
					// The final batch is fetched synchronously after all workers have been
					// started, and its connection goes straight back to the pool.
					httpClient.fetchMD5List(serverGUID, requestList, clientCallback, System.Convert.ToString(requests));
					returnClientConnection(httpClient);
				}
			}
			
			// With one thread there are no workers to wait for.
			if (threadCount == 1)
			{
				return ;
			}
			
			bool stillFetching;
			do 
			{
				// Under this object's monitor, each finished worker has its connection and thread
				// returned to the pools and its slot set to null so later passes skip it. The scan
				// stops at the first worker still fetching, and the caller then waits on this
				// object before scanning again.
				lock(this)
				{
					stillFetching = false;
					for (int i = 0; !stillFetching && i < threadCount - 1; i++)
					{
						if (workerPool[i] == null)
							continue;
						if (workerPool[i].isFetching())
							stillFetching = true;
						else
						{
							returnClientConnection(workerPool[i].getHttpClient());
							returnWorkerThread(workerPool[i]);
							workerPool[i] = null;
						}
					}
					if (stillFetching)
					{
						try
						{
							ObjectImpl.wait(this);
						}
						catch (java.lang.InterruptedException)
						{
							// An interrupt is only logged; the loop scans again and keeps waiting
							// while any worker is fetching.
							log("CacheClient 'wait' was interrupted");
						}
					}
				}
			}
			while (stillFetching);
		}
		
		public virtual bool  pingCacheAgent()
		{
			// The connection is returned to the pool before the result is checked; a null result
			// table makes the ping report false.
			HTTPClient httpClient = getClientConnection();
			java.util.Hashtable result = httpClient.pingCacheAgent();
			returnClientConnection(httpClient);
			if (result == null)
				return false;
			return true;
		}
		
		public static void  setLog(java.io.PrintStream logOut)
		{
			g_logOut = logOut;
		}
		
		[JavaFlags(0)]
		public virtual HTTPClient getClientConnection()
		{
			HTTPClient httpClient = null;
			// Reuses the most recently returned connection, or creates one bound to this client's
			// address, port and cancel flag.
			if (m_connStack.empty())
				httpClient = new HTTPClient(m_caAddress, m_caPort, new com.elrevia.starteam.cacheagent.CacheClient.ClientRequestStopper(this));
			else
				httpClient = (HTTPClient) m_connStack.pop();
			return httpClient;
		}
		
		[JavaFlags(0)]
		public virtual CacheClientThread getWorkerThread()
		{
			CacheClientThread workerThread = null;
			if (m_workerStack.empty())
			{
				// A new worker is started before it is handed out; CacheClientThread.start blocks
				// until the thread reports it is running.
				workerThread = new CacheClientThread(this);
				workerThread.start();
			}
			else
				workerThread = (CacheClientThread) m_workerStack.pop();
			return workerThread;
		}
		
		[JavaFlags(0)]
		public virtual void  returnClientConnection(HTTPClient httpClient)
		{
			m_connStack.push(httpClient);
		}
		
		[JavaFlags(0)]
		public virtual void  returnWorkerThread(CacheClientThread workerThread)
		{
			m_workerStack.push(workerThread);
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		[InnerAttribute]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/elrevia/starteam/cacheagent/RequestStopper;")]
		public class ClientRequestStopper : System.Object, RequestStopper
		{
			private CacheClient m_client;
			public virtual bool isRequestCancelled()
			{
				// Reads the owning client's flag on every call, so a cancel also reaches
				// connections that were handed out earlier.
				return m_client.m_bCancelRequest;
			}
			
			public ClientRequestStopper(CacheClient client)
			{
				m_client = client;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227076)]
			public virtual System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
	}
}
