/*
 * Reports, as a bool, whether a request has been cancelled.
 */
namespace com.elrevia.starteam.cacheagent {
	public interface RequestStopper {
		bool isRequestCancelled();
	}
}
