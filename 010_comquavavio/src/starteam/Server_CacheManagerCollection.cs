using com.ms.vjsharp.cor;

namespace com.quavavio.starteam
{
	/// <summary>
	/// The server cache managers of the process, one per server and workstation, shared by every
	/// Server object connected to the same server. A manager no Server uses any more stays for a
	/// later connection, up to the number CacheController allows.
	/// </summary>
	[JavaFlags(32)]
	internal class Server_CacheManagerCollection : CacheManagerCollection
	{
		private static Server_CacheManagerCollection s_instance = new Server_CacheManagerCollection();

		private Server_CacheManagerCollection()
		{
		}

		/// <returns> the cache manager for the server, made on first use </returns>
		internal static new Server_CacheManager get(Server server)
		{
			return (Server_CacheManager)((CacheManagerCollection)s_instance).get(server);
		}

		protected internal override string getKey(Server server)
		{
			return getWorkstationKey(server);
		}

		protected internal override CacheManager newCacheManager(Server server)
		{
			return new Server_CacheManager(server);
		}
	}
}
