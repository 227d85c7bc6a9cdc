// Stand-in for the `vjslib` runtime's java.util.EventListener: the marker interface of listeners.
namespace java.util
{
	public interface EventListener
	{
	}
}
