/*
 * Accepts byte buffers with a used length, and offers finish or abort.
 */
namespace com.elrevia.starteam.cacheagent {
	public interface CacheClientReceiver {
		bool write(sbyte[] buffer, int dataLen);
		void finish();
		void abort();
	}
}
