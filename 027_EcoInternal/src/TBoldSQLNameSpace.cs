/*
 * Hands out sequential parameter numbers and table aliases that do not repeat within one instance,
 * so several queries built against the same instance avoid name clashes.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using Elrevia.Delphi;
using Eco.Persistence.Connection;
namespace Eco.Internal
{
	[TUnitName("Eco.Internal.BoldSQLQuery")]
	public partial class TBoldSQLNameSpace
	{
		private StringCollection fUsedNames;

		private int fUsedParams;

		private IDatabase fDatabase;

		public TBoldSQLNameSpace(IDatabase Database)
		{
			this.fUsedNames = new StringCollection();
			this.fUsedParams = 0;
			this.fDatabase = Database;
		}

		public int GetUnusedParamNumber()
		{
			// Returns the current count and then advances it, so the first call yields 0, the next
			// 1.
			int result = this.fUsedParams;
			this.fUsedParams++;
			return result;
		}

		public string GetUniqueAlias(string TableName)
		{
			int number = 1;
			string alias;
			// Counts up from 1 until the candidate is not yet recorded, then records it so later
			// calls skip it.
			do
			{
				alias = Elrevia.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(TableName, 1, 10) + "_" + number.ToString(CultureInfo.InvariantCulture);
				number++;
			}
			while (this.fUsedNames.IndexOf(alias) != -1);
			this.fUsedNames.Add(alias);
			return alias;
		}

		[Browsable(false)]
		public IDatabase Database
		{
			get
			{
				return this.fDatabase;
			}
		}
	}
}
