using java.io;

namespace com.quavavio.util
{
	/// <summary>
	/// The alphabet tables, the encoder, and the byte writers the decoder uses.
	/// </summary>
	public partial class Base64
	{
		static Base64()
		{
			m_encode = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/".ToCharArray();
			base64tab = new sbyte[m_encode.Length];
			for (int i = 0; i < m_encode.Length; i++)
			{
				base64tab[i] = (sbyte) m_encode[i];
			}
		}

		/// <summary>
		/// The whole array in Base64, padded with '=' to a multiple of four characters, on one
		/// line.
		/// </summary>
		public static string encode(sbyte[] data)
		{
			sbyte[] encoded = encodeBytes(data, 0, data.Length);
			char[] chars = new char[encoded.Length];
			for (int i = 0; i < encoded.Length; i++)
			{
				chars[i] = (char) encoded[i];
			}
			return new string(chars);
		}

		/// <summary>
		/// The len bytes of data from pos in Base64, as ASCII bytes; each three input bytes give
		/// four, and a last group of one or two bytes is padded with '='.
		/// </summary>
		public static sbyte[] encodeBytes(sbyte[] data, int pos, int len)
		{
			sbyte[] result = new sbyte[(len + 2) / 3 * 4];
			int o = 0;
			int end = pos + len;
			for (int i = pos; i < end; i += 3)
			{
				int b1 = data[i] & 0xFF;
				int b2 = i + 1 < end ? data[i + 1] & 0xFF : 0;
				int b3 = i + 2 < end ? data[i + 2] & 0xFF : 0;
				result[o++] = base64tab[b1 >> 2];
				result[o++] = base64tab[((b1 & 0x03) << 4) | (b2 >> 4)];
				result[o++] = i + 1 < end ? base64tab[((b2 & 0x0F) << 2) | (b3 >> 6)] : (sbyte) '=';
				result[o++] = i + 2 < end ? base64tab[b3 & 0x3F] : (sbyte) '=';
			}
			return result;
		}

		/// <summary>
		/// A group of two characters: one byte.
		/// </summary>
		private static void write(int c1, int c2, OutputStream aOut)
		{
			int v1 = charValue(c1);
			int v2 = charValue(c2);
			aOut.write(((v1 << 2) | (v2 >> 4)) & 0xFF);
		}

		/// <summary>
		/// A group of three characters: two bytes.
		/// </summary>
		private static void write(int c1, int c2, int c3, OutputStream aOut)
		{
			int v1 = charValue(c1);
			int v2 = charValue(c2);
			int v3 = charValue(c3);
			aOut.write(((v1 << 2) | (v2 >> 4)) & 0xFF);
			aOut.write(((v2 << 4) | (v3 >> 2)) & 0xFF);
		}

		/// <summary>
		/// A full group of four characters: three bytes.
		/// </summary>
		private static void write(int c1, int c2, int c3, int c4, OutputStream aOut)
		{
			int v1 = charValue(c1);
			int v2 = charValue(c2);
			int v3 = charValue(c3);
			int v4 = charValue(c4);
			aOut.write(((v1 << 2) | (v2 >> 4)) & 0xFF);
			aOut.write(((v2 << 4) | (v3 >> 2)) & 0xFF);
			aOut.write(((v3 << 6) | v4) & 0xFF);
		}
	}
}
