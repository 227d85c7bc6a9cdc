// Stand-in for the `vjslib` runtime's java.io.BufferedInputStream, with mark and reset.
namespace java.io
{
	public class BufferedInputStream : FilterInputStream
	{
		protected sbyte[] buf;
		protected int count;
		protected int pos;
		protected int markpos = -1;
		protected int marklimit;

		public BufferedInputStream(InputStream @in) : this(@in, 8192)
		{
		}

		public BufferedInputStream(InputStream @in, int size) : base(@in)
		{
			if (size <= 0)
				throw new java.lang.IllegalArgumentException("Buffer size <= 0");
			buf = new sbyte[size];
		}

		private InputStream input()
		{
			if (@in == null)
				throw new IOException("Stream closed");
			return @in;
		}

		/// <summary>Reads more into the buffer, keeping the marked part while within the mark limit.</summary>
		private void fill()
		{
			if (markpos < 0)
				pos = 0;
			else if (pos >= buf.Length)
			{
				if (markpos > 0)
				{
					int keep = pos - markpos;
					global::System.Buffer.BlockCopy(buf, markpos, buf, 0, keep);
					pos = keep;
					markpos = 0;
				}
				else if (buf.Length >= marklimit)
				{
					markpos = -1;
					pos = 0;
				}
				else
				{
					sbyte[] grown = new sbyte[global::System.Math.Min(pos * 2, marklimit)];
					global::System.Buffer.BlockCopy(buf, 0, grown, 0, pos);
					buf = grown;
				}
			}
			count = pos;
			int n = input().read(buf, pos, buf.Length - pos);
			if (n > 0)
				count = n + pos;
		}

		public override int read()
		{
			lock (this)
			{
				if (pos >= count)
				{
					fill();
					if (pos >= count)
						return -1;
				}
				return buf[pos++] & 0xff;
			}
		}

		public override int read(sbyte[] b, int off, int len)
		{
			if (off < 0 || len < 0 || off + len > b.Length)
				throw new java.lang.IndexOutOfBoundsException();
			if (len == 0)
				return 0;
			lock (this)
			{
				int avail = count - pos;
				if (avail <= 0)
				{
					// A large read with no mark goes straight to the stream.
					if (len >= buf.Length && markpos < 0)
						return input().read(b, off, len);
					fill();
					avail = count - pos;
					if (avail <= 0)
						return -1;
				}
				int n = avail < len ? avail : len;
				global::System.Buffer.BlockCopy(buf, pos, b, off, n);
				pos += n;
				return n;
			}
		}

		public override long skip(long n)
		{
			lock (this)
			{
				if (n <= 0)
					return 0;
				long avail = count - pos;
				if (avail <= 0)
				{
					if (markpos < 0)
						return input().skip(n);
					fill();
					avail = count - pos;
					if (avail <= 0)
						return 0;
				}
				long skipped = avail < n ? avail : n;
				pos += (int)skipped;
				return skipped;
			}
		}

		public override int available()
		{
			lock (this) return count - pos + input().available();
		}

		public override void mark(int readlimit)
		{
			lock (this)
			{
				marklimit = readlimit;
				markpos = pos;
			}
		}

		public override void reset()
		{
			lock (this)
			{
				if (markpos < 0)
					throw new IOException("Resetting to invalid mark");
				pos = markpos;
			}
		}

		public override bool markSupported()
		{
			return true;
		}

		public override void close()
		{
			if (@in != null)
			{
				@in.close();
				@in = null;
				buf = null;
			}
		}
	}
}
