// Stand-in for the `vjslib` runtime's java.io.InputStreamReader, decoding with System.Text.Encoding.
using System.Text;

namespace java.io
{
	public class InputStreamReader : Reader
	{
		private InputStream @in;
		private readonly Decoder decoder;
		private readonly sbyte[] bytes = new sbyte[8192];
		private readonly char[] chars;
		private int charPos, charCount;
		private bool endOfInput;

		/// <summary>Reads in the platform's default encoding.</summary>
		public InputStreamReader(InputStream @in) : this(@in, Charsets.getDefault())
		{
		}

		/// <summary>Reads in the named encoding (Java or IANA name); an unknown one is an UnsupportedEncodingException.</summary>
		public InputStreamReader(InputStream @in, string enc) : this(@in, Charsets.forName(enc))
		{
		}

		private InputStreamReader(InputStream @in, Encoding encoding)
		{
			if (@in == null)
				throw new java.lang.NullPointerException();
			this.@in = @in;
			decoder = encoding.GetDecoder();
			chars = new char[encoding.GetMaxCharCount(bytes.Length) + 2];
		}

		public override int read(char[] cbuf, int off, int len)
		{
			if (@in == null)
				throw new IOException("Stream closed");
			if (off < 0 || len < 0 || off + len > cbuf.Length)
				throw new java.lang.IndexOutOfBoundsException();
			if (len == 0)
				return 0;
			while (charPos >= charCount)
			{
				if (endOfInput)
					return -1;
				int n = @in.read(bytes, 0, bytes.Length);
				charPos = 0;
				if (n <= 0)
				{
					// End of the bytes: flush a cut-off sequence as a replacement character.
					endOfInput = true;
					charCount = decoder.GetChars((byte[])(object)bytes, 0, 0, chars, 0, true);
				}
				else
					charCount = decoder.GetChars((byte[])(object)bytes, 0, n, chars, 0, false);
			}
			int count = global::System.Math.Min(len, charCount - charPos);
			global::System.Array.Copy(chars, charPos, cbuf, off, count);
			charPos += count;
			return count;
		}

		public override void close()
		{
			if (@in != null)
			{
				@in.close();
				@in = null;
			}
		}
	}
}
