/*
 * Hands a cache request to a callback and gets back a receiver.
 */
namespace com.elrevia.starteam.cacheagent {
	using Server = com.quavavio.starteam.Server;
	public interface CacheClientCallback {
		CacheClientReceiver startRequest(CacheRequest request);
	}
}
