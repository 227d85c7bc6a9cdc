/*
 * Holds the provider names that configurators return as filter data, to be compared
 * case-insensitively with a connection string's provider.
 */
namespace Eco.Persistence.Design
{
	internal sealed class BdpProvider
	{
		private BdpProvider()
		{}

		internal const string SqlServer = "MSSQL";
		internal const string Interbase = "Interbase";
		internal const string Oracle = "Oracle";
		internal const string DB2 = "DB2";
		internal const string Sybase = "SYBASE";
		internal const string Access = "MSAccess";
		internal const string MySQL = "MySQL";
	}
}
