using System;

namespace com.quavavio.starteam.names
{
	/// <summary>
	/// String comparison for the name tables.
	/// </summary>
	internal sealed class StringSupport
	{
		private StringSupport()
		{
		}

		/// <summary>
		/// True when both are null or both hold the same characters, case included; a type or
		/// property name compared with a null name is simply not a match.
		/// </summary>
		internal static bool Equals(string a, string b)
		{
			return string.Equals(a, b, StringComparison.Ordinal);
		}
	}
}
