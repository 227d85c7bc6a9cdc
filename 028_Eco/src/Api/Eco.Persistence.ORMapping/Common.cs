using System;
using System.Text;
using Eco.Persistence.Configuration;

namespace Eco.Persistence.ORMapping
{
	/// <summary>How names of tables and columns are made for a database.</summary>
	internal abstract partial class Common
	{
		/// <summary>
		/// The SQL name of a raw name: "&lt;Name&gt;" becomes className and "&lt;Prefix&gt;" the
		/// configuration's system table prefix; a reserved word gets the suffix; a name longer than
		/// maxLength (when above 0) is cut, its end replaced by a hash of the whole name so that cut
		/// names stay apart.
		/// </summary>
		internal static string ExpandName(string rawName, string className, int maxLength, SqlDatabaseConfig config, string reservedWordSuffix)
		{
			string result = (rawName ?? "").Replace("<Name>", className ?? "");
			if (config != null)
			{
				result = result.Replace("<Prefix>", config.SystemTablePrefix);
				if (!string.IsNullOrEmpty(reservedWordSuffix) && config.IsReservedWord(result))
					result += reservedWordSuffix;
			}
			if (maxLength > 3 && result.Length > maxLength)
			{
				ushort hash = 0;
				foreach (char c in result)
				{
					hash ^= c;
					hash = (ushort)(((hash << 3) & 0xffff) | (hash >> 13));
				}
				StringBuilder sb = new StringBuilder(result.Substring(0, maxLength - 3));
				int rest = hash;
				for (int i = 0; i < 3; i++)
				{
					int digit;
					rest = Math.DivRem(rest, 36, out digit);
					sb.Append("ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789"[digit]);
				}
				result = sb.ToString();
			}
			return result;
		}
	}
}
