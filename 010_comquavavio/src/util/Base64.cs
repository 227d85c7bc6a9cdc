/*
 * Decodes Base64 text into bytes, a string, a file or any output stream. decodeToStream reads
 * groups of four characters through nextChar, which skips characters valid rejects, and passes
 * each group to write. Padding ends decoding. decode and decodeToFile wrap decodeToStream, and
 * decodeAsString builds on decode.
 */
using java.io;

namespace com.quavavio.util
{
	using com.quavavio.starteam;

	public partial class Base64
	{
		private static char[] m_encode;
		private static sbyte[] base64tab;

		private Base64()
		{
		}

		private static char encode(int val)
		{
			return m_encode[val];
		}

		public static string decodeAsString(string data)
		{
			sbyte[] aData = decode(data);
			char[] chars = new char[aData.Length];
			for (int i = 0; i < aData.Length; i++)
			{
				chars[i] = (char) (aData[i] & 0xFF);
			}
			return new string(chars);
		}

		/// <summary>
		/// An IOException is rethrown as SDKRuntimeException, with the whole input string placed in
		/// the message.
		/// </summary>
		public static sbyte[] decode(string data)
		{
			try
			{
				ByteArrayOutputStream bos = new ByteArrayOutputStream();
				decodeToStream(data, bos);
				bos.flush();
				return bos.toByteArray();
			}
			catch (IOException exc)
			{
				string formatKey = ResIDs.ERROR_IN_BASE64_DECODE_FMT;
				object[] messageArgs = new object[1];
				messageArgs[0] = data;
				throw new SDKRuntimeException(Res.formatKey(formatKey, messageArgs), exc);
			}
		}

		/// <summary>
		/// Closing in finally flushes buffered bytes to the file even when decoding throws partway
		/// through a bad input.
		/// </summary>
		public static void decodeToFile(string data, java.io.File outFile)
		{
			FileOutputStream fos = new FileOutputStream(outFile);
			BufferedOutputStream bos = new BufferedOutputStream(fos);
			try
			{
				decodeToStream(data, bos);
			}
			finally
			{
				bos.close();
			}
		}

		/// <summary>
		/// 61 is '='. It may only be third or fourth in a group: "ab==" yields a two-character
		/// group and "abc=" a three-character one, and either stops the loop, so text after padding
		/// is ignored. Input may end only at a group boundary.
		/// </summary>
		public static void decodeToStream(string data, OutputStream aOut)
		{
			StringReader rdr = new StringReader(data);
			while (true)
			{
				int c1 = nextChar(rdr, true);
				if (c1 == -1)
				{
					break;
				}
				if (c1 == 61)
				{
					badEncoding();
				}
				int c2 = nextChar(rdr, false);
				if (c2 == 61)
				{
					badEncoding();
				}
				int c3 = nextChar(rdr, false);
				if (c3 == 61)
				{
					if (nextChar(rdr, false) != 61)
					{
						badEncoding();
					}
					write(c1, c2, aOut);
					break;
				}
				int c4 = nextChar(rdr, false);
				if (c4 == 61)
				{
					write(c1, c2, c3, aOut);
					break;
				}
				write(c1, c2, c3, c4, aOut);
			}
		}

		/// <summary>
		/// Standard alphabet: 'A'-'Z' map to 0-25, 'a'-'z' to 26-51, '0'-'9' to 52-61, '+' to 62
		/// and '/' to 63. For example, 'c' (99) gives 99 - 97 + 26 = 28. Anything else, '='
		/// included, throws.
		/// </summary>
		private static int charValue(int ch)
		{
			if (ch >= 65 && ch <= 90)
			{
				return ch - 65;
			}
			if (ch >= 97 && ch <= 122)
			{
				return ch - 97 + 26;
			}
			if (ch >= 48 && ch <= 57)
			{
				return ch - 48 + 52;
			}
			if (ch == 43)
			{
				return 62;
			}
			if (ch == 47)
			{
				return 63;
			}
			string formatKey = ResIDs.INVALID_BASE64_CHARACTER_FMT;
			object[] messageArgs = new object[1];
			messageArgs[0] = new java.lang.Integer(ch);
			throw new java.lang.IllegalArgumentException(Res.formatKey(formatKey, messageArgs));
		}

		/// <summary>
		/// Skips anything valid rejects, such as whitespace and line breaks, and returns -1 at the
		/// end of input; reaching the end counts as bad encoding unless endallowed is set.
		/// </summary>
		private static int nextChar(Reader rdr, bool endallowed)
		{
			int c;
			for (c = rdr.read(); c != -1 && !valid((char)c); c = rdr.read())
			{
			}
			if (c == -1 && !endallowed)
			{
				badEncoding();
			}
			return c;
		}

		private static void badEncoding()
		{
			throw new java.lang.IllegalArgumentException(Res.getString(ResIDs.INVALID_BASE64_ENCODING));
		}

		/// <summary>
		/// Accepts the 64 alphabet characters plus the '=' padding mark.
		/// </summary>
		private static bool valid(char ch)
		{
			if (ch >= 'A' && ch <= 'Z')
			{
				return true;
			}
			if (ch >= 'a' && ch <= 'z')
			{
				return true;
			}
			if (ch >= '0' && ch <= '9')
			{
				return true;
			}
			if (ch == '+' || ch == '/')
			{
				return true;
			}
			return ch == '=';
		}
	}
}
