// Stand-in for the `vjslib` runtime's java.io.StringWriter, on a StringBuffer.
namespace java.io
{
	public class StringWriter : Writer
	{
		private readonly java.lang.StringBuffer buf;

		public StringWriter()
		{
			buf = new java.lang.StringBuffer();
			@lock = buf;
		}

		public override void write(int c)
		{
			buf.append((char)c);
		}

		public override void write(char[] cbuf, int off, int len)
		{
			if (off < 0 || len < 0 || off + len > cbuf.Length)
				throw new java.lang.IndexOutOfBoundsException();
			buf.append(cbuf, off, len);
		}

		public override void write(string str)
		{
			buf.append(str);
		}

		public override void write(string str, int off, int len)
		{
			// A bad range throws .NET's ArgumentOutOfRangeException, unlike Java's
			// StringIndexOutOfBoundsException.
			buf.append(str.Substring(off, len));
		}

		public override string ToString()
		{
			return buf.ToString();
		}

		public override void flush()
		{
		}

		public override void close()
		{
		}
	}
}
