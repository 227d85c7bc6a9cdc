/*
 * Declares a static lookup from a server GUID and message broker properties to an array of
 * CacheAgentInfo records, plus Java-style clone and string helpers.
 */
#pragma warning disable 108
using java.lang;
using java.util;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
namespace com.elrevia.starteam.cacheagent
{
	public class CacheAgentFinder : System.Object
	{
		/// <summary>
		/// Returns null for every argument pair, so a caller has to handle a null array as the
		/// result of this lookup.
		/// </summary>
		public static CacheAgentInfo[] findCacheAgents(System.String serverGUID, java.util.Hashtable msgBrokerProperties)
		{
			return null;
		}
		[JavaFlags(0)]
		public CacheAgentFinder()
		{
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
