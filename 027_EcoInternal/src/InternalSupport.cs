using System;
using System.Text;

namespace Eco.Internal
{
	/// <summary>Helpers for names made for a database.</summary>
	public class InternalSupport
	{
		/// <summary>
		/// The name cut to at most maxLength characters (no limit when 0 or less); the last three
		/// characters of a cut name are a hash of the whole name, so that cut names stay apart.
		/// </summary>
		public string TruncateName(string name, int maxLength)
		{
			if (name == null || maxLength <= 3 || name.Length <= maxLength)
				return name;
			ushort hash = 0;
			foreach (char c in name)
			{
				hash ^= c;
				hash = (ushort)(((hash << 3) & 0xffff) | (hash >> 13));
			}
			StringBuilder result = new StringBuilder(name.Substring(0, maxLength - 3));
			int rest = hash;
			for (int i = 0; i < 3; i++)
			{
				int digit;
				rest = Math.DivRem(rest, 36, out digit);
				result.Append("ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789"[digit]);
			}
			return result.ToString();
		}
	}
}
