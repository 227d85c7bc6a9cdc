// Stand-in for the J# runtime's com.ms.vjsharp.lang.StringImpl (vjslib): java.lang.String's methods over System.String.
using System;
using System.Globalization;

namespace com.ms.vjsharp.lang
{
	public sealed class StringImpl
	{
		private StringImpl() { }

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
