/*
 * Bundles the database and the clean-persistence configurer given at construction, and exposes
 * both through read-only properties.
 */
using System.ComponentModel;
using Eco.Persistence;
using Eco.Persistence.Connection;

namespace Eco.Internal
{
    public class TBoldPSParams
    {
		public TBoldPSParams(IDatabase Database, IConfigureCleanPS ConfigureCleanPS)
		{
			DatabaseConnection = Database;
			CleanPSConfigurer = ConfigureCleanPS;
		}

		[Browsable(false)]
		public IDatabase Database
		{
			get
			{
				return DatabaseConnection;
			}
		}

		[Browsable(false)]
		public IConfigureCleanPS ConfigureCleanPS
		{
			get
			{
				return CleanPSConfigurer;
			}
		}

		/// <summary>
		/// These internal fields back the properties, so code in the same assembly can still
		/// replace them after construction.
		/// </summary>
		internal IDatabase DatabaseConnection;
		internal IConfigureCleanPS CleanPSConfigurer;
    }
}
