/*
 * Converts between strings and UTF-8 byte arrays in two passes. The converter is first called with
 * a null destination to get the output length, then again into an array of exactly that size. Null
 * or empty input gives an empty string or an empty array, not null.
 */
using System;
using vjcor = com.ms.vjsharp.cor;
using com.quavavio.util;
namespace com.quavavio.util
{
	
	public partial class UTF8
	{
		private const int MAX_UCS2 = 0xFFFF;
		private const int MAX_UTF16 = 0x10FFFF;
		private const int UNICODE_REPLACEMENT_CHAR = 0xFFFD;
		private const int UNICODE_SURROGATE_LOW_START = 0xDC00;
		private const int UNICODE_SURROGATE_LOW_END = 0xDFFF;
		private const int UNICODE_SURROGATE_HIGH_START = 0xD800;
		private const int UNICODE_SURROGATE_HIGH_END = 0xDBFF;

		[System.Obsolete]
		public UTF8()
		{
		}
		
		public static System.String Utf8ToString(sbyte[] src)
		{
			if (src != null && src.Length > 0)
			{
				int length = Utf8ToUtf16(src, null);
				// A source that decodes to zero characters also yields the empty string.
				if (length > 0)
				{
					char[] chars = new char[length];
					Utf8ToUtf16(src, chars);
					return com.ms.vjsharp.lang.StringImpl.createString(chars);
				}
			}
			return "";
		}
		public static sbyte[] StringToUtf8(System.String src)
		{
			if (src != null && ! com.ms.vjsharp.lang.StringImpl.equals(src, ""))
			{
				int length = com.ms.vjsharp.lang.StringImpl.length(src);
				char[] chars = new char[length];
				com.ms.vjsharp.lang.StringImpl.getChars(src, 0, com.ms.vjsharp.lang.StringImpl.length(src), chars, 0);
				int bytes = Utf16ToUtf8(chars, null);
				sbyte[] utf8 = new sbyte[bytes];
				Utf16ToUtf8(chars, utf8);
				return utf8;
			}
			return new sbyte[0];
		}
	}
}
