// Stand-in for the `vjslib` runtime's java.io.BufferedReader.
using System.Text;

namespace java.io
{
	public class BufferedReader : Reader
	{
		private Reader @in;
		private char[] cb;
		private int nChars, nextChar;
		// Set after a line ended at '\r', so that a following '\n' is dropped.
		private bool skipLF;

		public BufferedReader(Reader @in) : this(@in, 8192)
		{
		}

		public BufferedReader(Reader @in, int sz)
		{
			if (sz <= 0)
				throw new java.lang.IllegalArgumentException("Buffer size <= 0");
			this.@in = @in;
			cb = new char[sz];
		}

		/// <summary>Refills the buffer; false at the end of the stream.</summary>
		private bool fill()
		{
			if (@in == null)
				throw new IOException("Stream closed");
			int n;
			do
			{
				n = @in.read(cb, 0, cb.Length);
			} while (n == 0);
			nextChar = 0;
			nChars = n > 0 ? n : 0;
			return n > 0;
		}

		public override int read()
		{
			for (;;)
			{
				if (nextChar >= nChars && !fill())
					return -1;
				if (skipLF)
				{
					skipLF = false;
					if (cb[nextChar] == '\n')
					{
						nextChar++;
						continue;
					}
				}
				return cb[nextChar++];
			}
		}

		public override int read(char[] cbuf, int off, int len)
		{
			if (off < 0 || len < 0 || off + len > cbuf.Length)
				throw new java.lang.IndexOutOfBoundsException();
			int n = 0;
			while (n < len)
			{
				// Once something is read, return it rather than wait for more.
				if (nextChar >= nChars && (n > 0 || !fill()))
					break;
				if (skipLF)
				{
					skipLF = false;
					if (cb[nextChar] == '\n')
					{
						nextChar++;
						continue;
					}
				}
				int count = global::System.Math.Min(len - n, nChars - nextChar);
				global::System.Array.Copy(cb, nextChar, cbuf, off + n, count);
				nextChar += count;
				n += count;
			}
			return n == 0 && len > 0 ? -1 : n;
		}

		/// <summary>A line without its end ('\n', '\r' or "\r\n"), or null at the end of the stream.</summary>
		public virtual string readLine()
		{
			StringBuilder line = new StringBuilder(80);
			bool any = false;
			for (;;)
			{
				if (nextChar >= nChars && !fill())
					return any ? line.ToString() : null;
				if (skipLF)
				{
					skipLF = false;
					if (cb[nextChar] == '\n')
					{
						nextChar++;
						continue;
					}
				}
				char c = cb[nextChar++];
				if (c == '\n')
					return line.ToString();
				if (c == '\r')
				{
					skipLF = true;
					return line.ToString();
				}
				line.Append(c);
				any = true;
			}
		}

		public override void close()
		{
			if (@in != null)
			{
				@in.close();
				@in = null;
				cb = null;
			}
		}
	}
}
