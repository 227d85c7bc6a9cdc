/*
 * Process-wide singleton that keeps cache-agent settings in public fields (address, port, thread
 * count, list file, server GUID, enabled flag, test file counters) and holds at most one
 * CacheClient. getManager creates the instance lazily under a lock, and clearCacheClient stops the
 * held client's threads and drops the reference.
 */
#pragma warning disable 108
using java.lang;
using java.io;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
namespace com.elrevia.starteam.cacheagent
{
	public partial class CacheAgentManager : System.Object
	{
		private static CacheAgentManager m_singleton;
		private static readonly System.Object sync = new System.Object();
		private CacheClient m_cacheClient;
		public static int DEFAULT_CA_PORT;

		/// <summary>
		/// The constructor is private, so getManager is the only way to obtain an instance.
		/// </summary>
		private CacheAgentManager()
		{
			m_cacheClient = null;
			m_testFileDir = null;
			m_caAddress = "";
			m_caPort = (short) (0);
			m_bFetchAll = false;
			// Fetching starts with one thread and the manager starts enabled; the address and
			// server GUID start as empty strings rather than null.
			m_numThreads = (short) (1);
			m_listFileName = null;
			m_listFile = null;
			m_listWriter = null;
			m_serverGUID = "";
			m_nTestFiles = 0;
			m_enabled = true;
			m_lastMod = (long) (0L);
		}

		public static CacheAgentManager getManager()
		{
			// The first check skips the lock once the instance exists; the second check inside the
			// lock ensures that two threads racing on first use still create only one manager.
			if (m_singleton == null)
			{
				lock (sync)
				{
					if (m_singleton == null)
						m_singleton = new CacheAgentManager();
				}
			}
			return m_singleton;
		}
		
		[JavaFlags(0)]
		public System.String m_testFileDir;
		[JavaFlags(0)]
		public System.String m_caAddress;
		[JavaFlags(0)]
		public short m_caPort;
		[JavaFlags(0)]
		public bool m_bFetchAll;
		[JavaFlags(0)]
		public short m_numThreads;
		[JavaFlags(0)]
		public System.String m_listFileName;
		[JavaFlags(0)]
		public java.io.File m_listFile = null;
		[JavaFlags(0)]
		public java.io.BufferedWriter m_listWriter = null;
		[JavaFlags(0)]
		public System.String m_serverGUID;
		[JavaFlags(0)]
		public int m_nTestFiles;
		[JavaFlags(0)]
		public bool m_enabled;
		[JavaFlags(0)]
		public long m_lastMod;
		
		public virtual void  clearCacheClient()
		{
			// When no client is held this does nothing, so repeated calls are harmless.
			if (m_cacheClient != null)
			{
				m_cacheClient.stopThreads();
				m_cacheClient = null;
			}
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
