// Stand-in for the `vjslib` runtime's java.util.zip.GZIPInputStream, over System.IO.Compression.GZipStream.
using System.IO;
using System.IO.Compression;

namespace java.util.zip
{
	public class GZIPInputStream : java.io.InputStream
	{
		private GZipStream gzip;

		public GZIPInputStream(java.io.InputStream @in) : this(@in, 512)
		{
		}

		/// <summary>Reads the gzip header at once; a stream that is not gzip data is an IOException.</summary>
		public GZIPInputStream(java.io.InputStream @in, int size)
		{
			if (size <= 0)
				throw new java.lang.IllegalArgumentException("buffer size <= 0");
			gzip = new GZipStream(new Adapter(@in), CompressionMode.Decompress);
		}

		public override int read()
		{
			sbyte[] one = new sbyte[1];
			return read(one, 0, 1) <= 0 ? -1 : one[0] & 0xff;
		}

		public override int read(sbyte[] b, int off, int len)
		{
			if (gzip == null)
				throw new java.io.IOException("Stream closed");
			if (off < 0 || len < 0 || off + len > b.Length)
				throw new java.lang.IndexOutOfBoundsException();
			if (len == 0)
				return 0;
			try
			{
				int n = gzip.Read((byte[])(object)b, off, len);
				return n == 0 ? -1 : n;
			}
			catch (InvalidDataException e)
			{
				throw new ZipException(e.Message);
			}
			catch (IOException e)
			{
				throw new java.io.IOException(e.Message);
			}
		}

		public override void close()
		{
			if (gzip != null)
			{
				gzip.Dispose();
				gzip = null;
			}
		}

		/// <summary>A read-only .NET stream over a Java input stream; a Java IOException surfaces as a .NET one.</summary>
		private sealed class Adapter : Stream
		{
			private readonly java.io.InputStream @in;

			internal Adapter(java.io.InputStream @in)
			{
				this.@in = @in;
			}

			public override bool CanRead { get { return true; } }
			public override bool CanSeek { get { return false; } }
			public override bool CanWrite { get { return false; } }
			public override long Length { get { throw new global::System.NotSupportedException(); } }
			public override long Position { get { throw new global::System.NotSupportedException(); } set { throw new global::System.NotSupportedException(); } }

			public override int Read(byte[] buffer, int offset, int count)
			{
				try
				{
					sbyte[] chunk = new sbyte[count];
					int n = @in.read(chunk, 0, count);
					if (n <= 0)
						return 0;
					global::System.Buffer.BlockCopy(chunk, 0, buffer, offset, n);
					return n;
				}
				catch (java.io.IOException e)
				{
					throw new IOException(e.getMessage(), e);
				}
			}

			public override void Flush() { }
			public override long Seek(long offset, SeekOrigin origin) { throw new global::System.NotSupportedException(); }
			public override void SetLength(long value) { throw new global::System.NotSupportedException(); }
			public override void Write(byte[] buffer, int offset, int count) { throw new global::System.NotSupportedException(); }

			protected override void Dispose(bool disposing)
			{
				if (disposing)
					@in.close();
				base.Dispose(disposing);
			}
		}
	}
}
