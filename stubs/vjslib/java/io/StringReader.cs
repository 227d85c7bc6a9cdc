// Stand-in for the `vjslib` runtime's java.io.StringReader.
namespace java.io
{
	public class StringReader : Reader
	{
		private string str;
		private int next;
		private int markPos;

		public StringReader(string s)
		{
			str = s;
		}

		private void ensureOpen()
		{
			if (str == null)
				throw new IOException("Stream closed");
		}

		public override int read()
		{
			lock (@lock)
			{
				ensureOpen();
				return next < str.Length ? str[next++] : -1;
			}
		}

		public override int read(char[] cbuf, int off, int len)
		{
			lock (@lock)
			{
				ensureOpen();
				if (off < 0 || len < 0 || off + len > cbuf.Length)
					throw new java.lang.IndexOutOfBoundsException();
				if (len == 0)
					return 0;
				if (next >= str.Length)
					return -1;
				int n = global::System.Math.Min(str.Length - next, len);
				str.CopyTo(next, cbuf, off, n);
				next += n;
				return n;
			}
		}

		public override long skip(long ns)
		{
			lock (@lock)
			{
				ensureOpen();
				if (next >= str.Length)
					return 0;
				long n = global::System.Math.Min(str.Length - next, ns);
				n = global::System.Math.Max(-next, n);
				next += (int)n;
				return n;
			}
		}

		public override bool ready()
		{
			lock (@lock)
			{
				ensureOpen();
				return true;
			}
		}

		public override void mark(int readAheadLimit)
		{
			if (readAheadLimit < 0)
				throw new java.lang.IllegalArgumentException("Read-ahead limit < 0");
			lock (@lock)
			{
				ensureOpen();
				markPos = next;
			}
		}

		public override void reset()
		{
			lock (@lock)
			{
				ensureOpen();
				next = markPos;
			}
		}

		public override void close()
		{
			str = null;
		}
	}
}
