// Stand-in for the `vjslib` runtime's java.io.OutputStreamWriter, encoding with System.Text.Encoding.
using System.Text;

namespace java.io
{
	public class OutputStreamWriter : Writer
	{
		private OutputStream @out;
		private readonly Encoding encoding;
		private readonly Encoder encoder;

		/// <summary>Writes in the platform's default encoding.</summary>
		public OutputStreamWriter(OutputStream @out) : this(@out, Charsets.getDefault())
		{
		}

		/// <summary>Writes in the named encoding (Java or IANA name); an unknown one is an UnsupportedEncodingException.</summary>
		public OutputStreamWriter(OutputStream @out, string enc) : this(@out, Charsets.forName(enc))
		{
		}

		private OutputStreamWriter(OutputStream @out, Encoding encoding)
		{
			if (@out == null)
				throw new java.lang.NullPointerException();
			this.@out = @out;
			this.encoding = encoding;
			encoder = encoding.GetEncoder();
		}

		/// <summary>The historical Java name of the encoding ("UTF8", "ISO8859_1", "Cp1252", ...); null once closed.</summary>
		public virtual string getEncoding()
		{
			return @out == null ? null : Charsets.javaName(encoding);
		}

		private void encode(char[] cbuf, int off, int len, bool last)
		{
			if (@out == null)
				throw new IOException("Stream closed");
			sbyte[] bytes = new sbyte[encoder.GetByteCount(cbuf, off, len, last)];
			int n = encoder.GetBytes(cbuf, off, len, (byte[])(object)bytes, 0, last);
			if (n > 0)
				@out.write(bytes, 0, n);
		}

		public override void write(char[] cbuf, int off, int len)
		{
			if (off < 0 || len < 0 || off + len > cbuf.Length)
				throw new java.lang.IndexOutOfBoundsException();
			encode(cbuf, off, len, false);
		}

		public override void flush()
		{
			if (@out == null)
				throw new IOException("Stream closed");
			@out.flush();
		}

		public override void close()
		{
			if (@out == null)
				return;
			encode(new char[0], 0, 0, true);
			@out.flush();
			@out.close();
			@out = null;
		}
	}
}
