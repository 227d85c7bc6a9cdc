// Stand-in for the `vjslib` runtime's com.ms.vjsharp.lang.StringImpl: java.lang.String's methods over System.String.
using System;
using System.Globalization;

namespace com.ms.vjsharp.lang
{
	/// <summary>Comparisons are ordinal and case changes culture-free, as Java's are on char values.</summary>
	public sealed class StringImpl
	{
		private StringImpl() { }

		private static java.lang.StringIndexOutOfBoundsException outOfRange(int index)
		{
			return new java.lang.StringIndexOutOfBoundsException(index);
		}

		/// <summary>new String(): the empty string.</summary>
		public static string createString()
		{
			return "";
		}

		/// <summary>
		/// Returns the same reference, and null for null, where Java's new String(original) makes a
		/// distinct object and throws on null.
		/// </summary>
		public static string createString(string original)
		{
			return original;
		}

		public static string createString(char[] value)
		{
			return new string(value);
		}

		/// <summary>new String(byte[]): the bytes decoded in the platform's default encoding.</summary>
		public static string createString(sbyte[] bytes)
		{
			return createString(bytes, 0, bytes.Length);
		}

		public static string createString(sbyte[] bytes, int offset, int length)
		{
			if (offset < 0 || length < 0 || offset + length > bytes.Length)
				throw outOfRange(offset);
			return java.io.Charsets.getDefault().GetString((byte[])(object)bytes, offset, length);
		}

		public static int length(string s)
		{
			return s.Length;
		}

		public static char charAt(string s, int index)
		{
			if (index < 0 || index >= s.Length)
				throw new java.lang.StringIndexOutOfBoundsException("String index out of range: " + index);
			return s[index];
		}

		public static string substring(string s, int beginIndex)
		{
			return substring(s, beginIndex, s.Length);
		}

		public static string substring(string s, int beginIndex, int endIndex)
		{
			if (beginIndex < 0)
				throw new java.lang.StringIndexOutOfBoundsException("String index out of range: " + beginIndex);
			if (endIndex > s.Length)
				throw new java.lang.StringIndexOutOfBoundsException("String index out of range: " + endIndex);
			if (beginIndex > endIndex)
				throw new java.lang.StringIndexOutOfBoundsException("String index out of range: " + (endIndex - beginIndex));
			return s.Substring(beginIndex, endIndex - beginIndex);
		}

		public static bool equals(string s, object obj)
		{
			return obj is string && string.Equals(s, (string)obj, StringComparison.Ordinal);
		}

		/// <summary>Equal when each char pair matches after upper or lower casing, as Java compares.</summary>
		public static bool equalsIgnoreCase(string s, string another)
		{
			return another != null && another.Length == s.Length && regionMatches(s, true, 0, another, 0, s.Length);
		}

		/// <summary>The difference of the first differing chars, else of the lengths.</summary>
		public static int compareTo(string s, string another)
		{
			int n = Math.Min(s.Length, another.Length);
			for (int i = 0; i < n; i++)
				if (s[i] != another[i])
					return s[i] - another[i];
			return s.Length - another.Length;
		}

		public static bool regionMatches(string s, int toffset, string other, int ooffset, int len)
		{
			return regionMatches(s, false, toffset, other, ooffset, len);
		}

		public static bool regionMatches(string s, bool ignoreCase, int toffset, string other, int ooffset, int len)
		{
			if (ooffset < 0 || toffset < 0 || toffset > (long)s.Length - len || ooffset > (long)other.Length - len)
				return false;
			for (int i = 0; i < len; i++)
			{
				char c1 = s[toffset + i], c2 = other[ooffset + i];
				if (c1 == c2)
					continue;
				if (ignoreCase)
				{
					char u1 = char.ToUpperInvariant(c1), u2 = char.ToUpperInvariant(c2);
					if (u1 == u2 || char.ToLowerInvariant(u1) == char.ToLowerInvariant(u2))
						continue;
				}
				return false;
			}
			return true;
		}

		public static bool startsWith(string s, string prefix)
		{
			return s.StartsWith(prefix, StringComparison.Ordinal);
		}

		public static bool endsWith(string s, string suffix)
		{
			return s.EndsWith(suffix, StringComparison.Ordinal);
		}

		public static int indexOf(string s, int ch)
		{
			return indexOf(s, ch, 0);
		}

		public static int indexOf(string s, int ch, int fromIndex)
		{
			if (fromIndex < 0)
				fromIndex = 0;
			if (fromIndex >= s.Length || ch < 0 || ch > 0xFFFF)
				return -1;
			return s.IndexOf((char)ch, fromIndex);
		}

		public static int indexOf(string s, string str)
		{
			return indexOf(s, str, 0);
		}

		public static int indexOf(string s, string str, int fromIndex)
		{
			if (fromIndex < 0)
				fromIndex = 0;
			if (fromIndex > s.Length)
				return str.Length == 0 ? s.Length : -1;
			return s.IndexOf(str, fromIndex, StringComparison.Ordinal);
		}

		public static int lastIndexOf(string s, int ch)
		{
			return lastIndexOf(s, ch, s.Length - 1);
		}

		public static int lastIndexOf(string s, int ch, int fromIndex)
		{
			if (fromIndex >= s.Length)
				fromIndex = s.Length - 1;
			if (fromIndex < 0 || ch < 0 || ch > 0xFFFF)
				return -1;
			return s.LastIndexOf((char)ch, fromIndex);
		}

		public static int lastIndexOf(string s, string str)
		{
			return lastIndexOf(s, str, s.Length);
		}

		public static int lastIndexOf(string s, string str, int fromIndex)
		{
			if (fromIndex < 0)
				return -1;
			int start = Math.Min(fromIndex, s.Length - str.Length);
			for (int i = start; i >= 0; i--)
				if (string.CompareOrdinal(s, i, str, 0, str.Length) == 0)
					return i;
			return -1;
		}

		/// <summary>
		/// This is culture-free, where Java's no-argument toLowerCase uses the default locale.
		/// </summary>
		public static string toLowerCase(string s)
		{
			return s.ToLowerInvariant();
		}

		public static string toLowerCase(string s, java.util.Locale locale)
		{
			return s.ToLower(locale.toCulture());
		}

		/// <summary>
		/// This is culture-free and maps one char to one char, where Java's toUpperCase uses the
		/// default locale and can lengthen a string, as 'ß' to "SS".
		/// </summary>
		public static string toUpperCase(string s)
		{
			return s.ToUpperInvariant();
		}

		/// <summary>Strips every char up to and including ' ' from both ends, as Java's trim does.</summary>
		public static string trim(string s)
		{
			int start = 0, end = s.Length;
			while (start < end && s[start] <= ' ')
				start++;
			while (end > start && s[end - 1] <= ' ')
				end--;
			return start > 0 || end < s.Length ? s.Substring(start, end - start) : s;
		}

		public static string concat(string s, string str)
		{
			return s + str;
		}

		public static char[] toCharArray(string s)
		{
			return s.ToCharArray();
		}

		public static void getChars(string s, int srcBegin, int srcEnd, char[] dst, int dstBegin)
		{
			if (srcBegin < 0)
				throw outOfRange(srcBegin);
			if (srcEnd > s.Length)
				throw outOfRange(srcEnd);
			if (srcBegin > srcEnd)
				throw outOfRange(srcEnd - srcBegin);
			s.CopyTo(srcBegin, dst, dstBegin, srcEnd - srcBegin);
		}

		/// <summary>The chars encoded in the platform's default encoding.</summary>
		public static sbyte[] getBytes(string s)
		{
			return java.io.Charsets.signed(java.io.Charsets.getDefault().GetBytes(s));
		}

		public static sbyte[] getBytes(string s, string charsetName)
		{
			return java.io.Charsets.signed(java.io.Charsets.forName(charsetName).GetBytes(s));
		}

		/// <summary>Java's string hash: s[0]*31^(n-1) + ... + s[n-1], wrapping.</summary>
		public static int hashCode(string s)
		{
			int h = 0;
			unchecked
			{
				for (int i = 0; i < s.Length; i++)
					h = 31 * h + s[i];
			}
			return h;
		}

		public static string valueOf(char c)
		{
			return c.ToString();
		}

		public static string valueOf(int i)
		{
			return i.ToString(CultureInfo.InvariantCulture);
		}
	}
}
