using System;

namespace com.quavavio.util
{
	/// <summary>
	/// Indents text for debug output.
	/// </summary>
	public class Indent
	{
		/// <summary>
		/// Puts the given number of tabs before each line of the text.
		/// </summary>
		public static string withTabs(string text, int tabs)
		{
			string prefix = new string('\t', tabs);
			return prefix + (text == null ? "null" : text.Replace("\n", "\n" + prefix));
		}
	}
}
