// Stand-in for the J# runtime's java.lang.Runnable (vjslib).
namespace java.lang
{
	public interface Runnable
	{
		void run();
	}
}
