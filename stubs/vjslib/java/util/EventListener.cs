// Stand-in for the J# runtime's java.util.EventListener (vjslib): the marker interface of listeners.
namespace java.util
{
	public interface EventListener
	{
	}
}
