using System;
using System.Globalization;

namespace Eco.Persistence
{
	/// <summary>
	/// The auto-increment key of Interbase dialect 3 (registered as "AutoInc16" with the
	/// Int16AsAutoInc mapping): the column is numbered by the generator GEN_&lt;table&gt; that the
	/// mapping makes, and the new key is that generator's current value.
	/// </summary>
	public class AutoInc16KeyMapper : AutoIncKeyMapper
	{
		public override string GetAutoIncValueRetrievalQuery(string tableName, string columnName)
		{
			string table = tableName;
			if (Config != null && table.StartsWith(Config.QuoteLeftBracket) && table.EndsWith(Config.QuoteRightBracket) && Config.QuoteLeftBracket.Length > 0)
				table = table.Substring(Config.QuoteLeftBracket.Length, table.Length - Config.QuoteLeftBracket.Length - Config.QuoteRightBracket.Length);
			return string.Format(CultureInfo.InvariantCulture, "SELECT GEN_ID(GEN_{0}, 0) FROM RDB$DATABASE", table);
		}
	}
}
