// Part of the stand-in for the `vjslib` runtime's java.io: Java streams over System.IO.Stream, used for the standard streams and sockets.
namespace java.io
{
	internal sealed class StreamInputStream : InputStream
	{
		private global::System.IO.Stream stream;

		internal StreamInputStream(global::System.IO.Stream stream)
		{
			this.stream = stream;
		}

		private global::System.IO.Stream open()
		{
			if (stream == null)
				throw new IOException("Stream closed");
			return stream;
		}

		public override int read()
		{
			try
			{
				return open().ReadByte();
			}
			catch (global::System.IO.IOException e)
			{
				throw new IOException(e.Message);
			}
			catch (global::System.ObjectDisposedException e)
			{
				throw new IOException(e.Message);
			}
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
				int n = open().Read((byte[])(object)b, off, len);
				return n == 0 ? -1 : n;
			}
			catch (global::System.IO.IOException e)
			{
				throw new IOException(e.Message);
			}
			catch (global::System.ObjectDisposedException e)
			{
				throw new IOException(e.Message);
			}
		}

		public override int available()
		{
			global::System.Net.Sockets.NetworkStream ns = stream as global::System.Net.Sockets.NetworkStream;
			if (ns != null)
			{
				try
				{
					return ns.DataAvailable ? 1 : 0;
				}
				catch (global::System.Exception)
				{
					return 0;
				}
			}
			if (stream != null && stream.CanSeek)
				return (int)global::System.Math.Min(int.MaxValue, stream.Length - stream.Position);
			return 0;
		}

		public override void close()
		{
			if (stream != null)
			{
				stream.Dispose();
				stream = null;
			}
		}
	}

	internal sealed class StreamOutputStream : OutputStream
	{
		private global::System.IO.Stream stream;

		internal StreamOutputStream(global::System.IO.Stream stream)
		{
			this.stream = stream;
		}

		private global::System.IO.Stream open()
		{
			if (stream == null)
				throw new IOException("Stream closed");
			return stream;
		}

		public override void write(int b)
		{
			try
			{
				open().WriteByte((byte)b);
			}
			catch (global::System.IO.IOException e)
			{
				throw new IOException(e.Message);
			}
			catch (global::System.ObjectDisposedException e)
			{
				throw new IOException(e.Message);
			}
		}

		public override void write(sbyte[] b, int off, int len)
		{
			if (b == null)
				throw new java.lang.NullPointerException();
			if (off < 0 || len < 0 || off + len > b.Length)
				throw new java.lang.IndexOutOfBoundsException();
			try
			{
				open().Write((byte[])(object)b, off, len);
			}
			catch (global::System.IO.IOException e)
			{
				throw new IOException(e.Message);
			}
			catch (global::System.ObjectDisposedException e)
			{
				throw new IOException(e.Message);
			}
		}

		public override void flush()
		{
			try
			{
				open().Flush();
			}
			catch (global::System.IO.IOException e)
			{
				throw new IOException(e.Message);
			}
		}

		public override void close()
		{
			if (stream != null)
			{
				stream.Dispose();
				stream = null;
			}
		}
	}
}
