// Stand-in for the J# runtime's java.util.NoSuchElementException (vjslib).
namespace java.util
{
	public class NoSuchElementException : java.lang.RuntimeException
	{
		public NoSuchElementException() { }
		public NoSuchElementException(string message) : base(message) { }
	}
}
