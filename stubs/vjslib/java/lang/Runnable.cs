// Stand-in for the `vjslib` runtime's java.lang.Runnable.
namespace java.lang
{
	public interface Runnable
	{
		void run();
	}
}
