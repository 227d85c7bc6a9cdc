// Stand-in for the `vjslib` runtime's java.net.Socket, over System.Net.Sockets.TcpClient.
using System.IO;
using System.Net.Sockets;

namespace java.net
{
	public class Socket
	{
		private TcpClient client;
		private NetworkStream stream;
		private java.io.InputStream input;
		private java.io.OutputStream output;
		private readonly InetAddress remote;
		private readonly int port;

		/// <summary>Connects to host:port; an unknown host is an UnknownHostException, a refused or failed connection a ConnectException.</summary>
		public Socket(string host, int port) : this(InetAddress.getByName(host), port)
		{
		}

		public Socket(InetAddress address, int port)
		{
			if (port < 0 || port > 0xFFFF)
				throw new java.lang.IllegalArgumentException("port out of range:" + port);
			remote = address;
			this.port = port;
			try
			{
				client = new TcpClient(address.toIPAddress().AddressFamily);
				client.Connect(address.toIPAddress(), port);
				stream = client.GetStream();
			}
			catch (global::System.Net.Sockets.SocketException e)
			{
				if (client != null)
					client.Close();
				throw new ConnectException(e.Message);
			}
		}

		private NetworkStream open()
		{
			if (stream == null)
				throw new SocketException("Socket is closed");
			return stream;
		}

		public virtual java.io.InputStream getInputStream()
		{
			lock (this)
			{
				if (input == null)
					input = new SocketInputStream(this, open());
				return input;
			}
		}

		public virtual java.io.OutputStream getOutputStream()
		{
			lock (this)
			{
				if (output == null)
					output = new SocketOutputStream(this, open());
				return output;
			}
		}

		public virtual int getLocalPort()
		{
			return client == null ? -1 : ((global::System.Net.IPEndPoint)client.Client.LocalEndPoint).Port;
		}

		/// <summary>Closes the connection and both streams.</summary>
		public virtual void close()
		{
			lock (this)
			{
				if (stream != null)
				{
					stream.Dispose();
					stream = null;
				}
				if (client != null)
				{
					client.Close();
					client = null;
				}
			}
		}

		public override string ToString()
		{
			return "Socket[addr=" + remote + ",port=" + port + ",localport=" + getLocalPort() + "]";
		}

		/// <summary>A failure of a socket read or write as Java reports it: a timeout, a socket error, or an IOException.</summary>
		internal static java.io.IOException translate(global::System.Exception e)
		{
			global::System.Net.Sockets.SocketException se = (e as global::System.Net.Sockets.SocketException) ?? (e.InnerException as global::System.Net.Sockets.SocketException);
			if (se != null)
			{
				if (se.SocketErrorCode == SocketError.TimedOut || se.SocketErrorCode == SocketError.WouldBlock)
					return new java.io.InterruptedIOException("Read timed out");
				return new SocketException(se.Message);
			}
			if (e is global::System.ObjectDisposedException)
				return new SocketException("Socket closed");
			return new java.io.IOException(e.Message);
		}

		private sealed class SocketInputStream : java.io.InputStream
		{
			private readonly Socket socket;
			private readonly NetworkStream stream;

			internal SocketInputStream(Socket socket, NetworkStream stream)
			{
				this.socket = socket;
				this.stream = stream;
			}

			public override int read()
			{
				sbyte[] one = new sbyte[1];
				int n = read(one, 0, 1);
				return n <= 0 ? -1 : one[0] & 0xff;
			}

			public override int read(sbyte[] b, int off, int len)
			{
				if (b == null)
					throw new java.lang.NullPointerException();
				if (off < 0 || len < 0 || off + len > b.Length)
					throw new java.lang.IndexOutOfBoundsException();
				if (len == 0)
					return 0;
				try
				{
					int n = stream.Read((byte[])(object)b, off, len);
					return n == 0 ? -1 : n;
				}
				catch (global::System.Exception e) when (e is IOException || e is global::System.ObjectDisposedException)
				{
					throw translate(e);
				}
			}

			public override int available()
			{
				try
				{
					return socket.client == null ? 0 : socket.client.Available;
				}
				catch (global::System.Exception e) when (e is global::System.Net.Sockets.SocketException || e is global::System.ObjectDisposedException)
				{
					throw translate(e);
				}
			}

			/// <summary>Closing a socket stream closes the socket.</summary>
			public override void close()
			{
				socket.close();
			}
		}

		private sealed class SocketOutputStream : java.io.OutputStream
		{
			private readonly Socket socket;
			private readonly NetworkStream stream;

			internal SocketOutputStream(Socket socket, NetworkStream stream)
			{
				this.socket = socket;
				this.stream = stream;
			}

			public override void write(int b)
			{
				write(new sbyte[] { unchecked((sbyte)b) }, 0, 1);
			}

			public override void write(sbyte[] b, int off, int len)
			{
				if (b == null)
					throw new java.lang.NullPointerException();
				if (off < 0 || len < 0 || off + len > b.Length)
					throw new java.lang.IndexOutOfBoundsException();
				try
				{
					stream.Write((byte[])(object)b, off, len);
				}
				catch (global::System.Exception e) when (e is IOException || e is global::System.ObjectDisposedException)
				{
					throw translate(e);
				}
			}

			public override void close()
			{
				socket.close();
			}
		}
	}
}
