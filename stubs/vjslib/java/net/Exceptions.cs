// Stand-in for the J# runtime's java.net exception classes (vjslib).
namespace java.net
{
	public class SocketException : java.io.IOException
	{
		public SocketException() { }
		public SocketException(string message) : base(message) { }
	}

	public class ConnectException : SocketException
	{
		public ConnectException() { }
		public ConnectException(string message) : base(message) { }
	}

	public class UnknownHostException : java.io.IOException
	{
		public UnknownHostException() { }
		public UnknownHostException(string message) : base(message) { }
	}
}
