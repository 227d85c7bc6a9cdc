using System;

namespace com.quavavio.starteam
{
	/// <summary>
	/// Null-safe string tests and the UTF-8 bytes of a string, as the event and list code uses
	/// them.
	/// </summary>
	public sealed class StringHelper
	{
		private StringHelper()
		{
		}

		/// <summary>
		/// True when both are null or both hold the same characters (compared ordinally, so case
		/// matters).
		/// </summary>
		public static bool Equals(string a, string b)
		{
			return string.Equals(a, b, StringComparison.Ordinal);
		}

		/// <summary>
		/// True when s is neither null nor empty.
		/// </summary>
		public static bool HasValue(string s)
		{
			return s != null && s.Length > 0;
		}

		/// <summary>
		/// The UTF-8 encoding of s, as signed bytes; null gives an empty array.
		/// </summary>
		public static sbyte[] GetBytes(string s)
		{
			if (s == null)
				return new sbyte[0];
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(s);
			sbyte[] result = new sbyte[bytes.Length];
			Buffer.BlockCopy(bytes, 0, result, 0, bytes.Length);
			return result;
		}
	}
}
