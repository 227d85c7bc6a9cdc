using System;
using vjcor = com.ms.vjsharp.cor;

namespace com.quavavio.util
{
	/// <summary>
	/// The UTF-8 and UTF-16 conversions. A malformed or truncated UTF-8 sequence and a code point
	/// beyond U+10FFFF each give one U+FFFD; a lone surrogate in UTF-16 is written as U+FFFD.
	/// </summary>
	public partial class UTF8
	{
		/// <summary>
		/// The byte count of the sequence a lead byte starts (1 to 4), or 0 for a byte that cannot
		/// start one.
		/// </summary>
		private static int sequenceLength(int lead)
		{
			if (lead < 0x80)
				return 1;
			if (lead < 0xC0)
				return 0;
			if (lead < 0xE0)
				return 2;
			if (lead < 0xF0)
				return 3;
			if (lead < 0xF8)
				return 4;
			return 0;
		}

		/// <summary>
		/// The payload bits of a lead byte for a sequence of the given length.
		/// </summary>
		private static int leadBits(int lead, int length)
		{
			switch (length)
			{
				case 1:
					return lead;
				case 2:
					return lead & 0x1F;
				case 3:
					return lead & 0x0F;
				default:
					return lead & 0x07;
			}
		}

		/// <summary>
		/// Decodes src into target and returns the number of UTF-16 units; with a null target only
		/// counts them. Characters above U+FFFF become surrogate pairs.
		/// </summary>
		public static int Utf8ToUtf16(sbyte[] src, char[] target)
		{
			int count = 0;
			int i = 0;
			while (i < src.Length)
			{
				int lead = src[i] & 0xFF;
				int length = sequenceLength(lead);
				int cp;
				if (length == 0)
				{
					cp = UNICODE_REPLACEMENT_CHAR;
					i++;
				}
				else
				{
					cp = leadBits(lead, length);
					int k = 1;
					for (; k < length; k++)
					{
						if (i + k >= src.Length || (src[i + k] & 0xC0) != 0x80)
							break;
						cp = (cp << 6) | (src[i + k] & 0x3F);
					}
					if (k < length)
					{
						// Truncated: the bytes read so far stand for one replacement character.
						cp = UNICODE_REPLACEMENT_CHAR;
					}
					i += k;
				}
				if (cp > MAX_UTF16)
				{
					cp = UNICODE_REPLACEMENT_CHAR;
				}
				if (cp > MAX_UCS2)
				{
					cp -= 0x10000;
					if (target != null)
					{
						target[count] = (char) (UNICODE_SURROGATE_HIGH_START + (cp >> 10));
						target[count + 1] = (char) (UNICODE_SURROGATE_LOW_START + (cp & 0x3FF));
					}
					count += 2;
				}
				else
				{
					if (target != null)
						target[count] = (char) cp;
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// Reads one character from the stream: its UTF-16 value, or -1 at the end of the stream.
		/// A character above U+FFFF, which would need two units, gives U+FFFD.
		/// </summary>
		[vjcor.JavaThrownExceptions("1;java/io/IOException;")]
		public static int Utf8ToUtf16Char(java.io.InputStream @in)
		{
			int lead = @in.read();
			if (lead == -1)
				return -1;
			int length = sequenceLength(lead);
			if (length == 0)
				return UNICODE_REPLACEMENT_CHAR;
			int cp = leadBits(lead, length);
			for (int k = 1; k < length; k++)
			{
				int b = @in.read();
				if (b == -1 || (b & 0xC0) != 0x80)
					return UNICODE_REPLACEMENT_CHAR;
				cp = (cp << 6) | (b & 0x3F);
			}
			if (cp > MAX_UCS2)
				return UNICODE_REPLACEMENT_CHAR;
			return cp;
		}

		/// <summary>
		/// Encodes src into target and returns the number of bytes; with a null target only
		/// counts them.
		/// </summary>
		public static int Utf16ToUtf8(char[] src, sbyte[] target)
		{
			int count = 0;
			for (int i = 0; i < src.Length; i++)
			{
				int cp = src[i];
				if (cp >= UNICODE_SURROGATE_HIGH_START && cp <= UNICODE_SURROGATE_HIGH_END
					&& i + 1 < src.Length
					&& src[i + 1] >= UNICODE_SURROGATE_LOW_START && src[i + 1] <= UNICODE_SURROGATE_LOW_END)
				{
					cp = 0x10000 + ((cp - UNICODE_SURROGATE_HIGH_START) << 10) + (src[i + 1] - UNICODE_SURROGATE_LOW_START);
					i++;
				}
				else if (cp >= UNICODE_SURROGATE_HIGH_START && cp <= UNICODE_SURROGATE_LOW_END)
				{
					cp = UNICODE_REPLACEMENT_CHAR;
				}
				if (cp < 0x80)
				{
					if (target != null)
						target[count] = (sbyte) cp;
					count++;
				}
				else if (cp < 0x800)
				{
					if (target != null)
					{
						target[count] = unchecked((sbyte) (0xC0 | (cp >> 6)));
						target[count + 1] = unchecked((sbyte) (0x80 | (cp & 0x3F)));
					}
					count += 2;
				}
				else if (cp <= MAX_UCS2)
				{
					if (target != null)
					{
						target[count] = unchecked((sbyte) (0xE0 | (cp >> 12)));
						target[count + 1] = unchecked((sbyte) (0x80 | ((cp >> 6) & 0x3F)));
						target[count + 2] = unchecked((sbyte) (0x80 | (cp & 0x3F)));
					}
					count += 3;
				}
				else
				{
					if (target != null)
					{
						target[count] = unchecked((sbyte) (0xF0 | (cp >> 18)));
						target[count + 1] = unchecked((sbyte) (0x80 | ((cp >> 12) & 0x3F)));
						target[count + 2] = unchecked((sbyte) (0x80 | ((cp >> 6) & 0x3F)));
						target[count + 3] = unchecked((sbyte) (0x80 | (cp & 0x3F)));
					}
					count += 4;
				}
			}
			return count;
		}
	}
}
