// Stand-in for the `vjslib` runtime's java.net exception classes.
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
