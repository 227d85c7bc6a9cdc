using System;
using System.ComponentModel;
using Eco.Persistence;
using Eco.Persistence.Design;
using Eco.Persistence.Configuration;
using Elrevia.Data.Provider;
using Elrevia.Data.Common;

namespace Eco.Persistence.Design
{
	/// <summary>
	/// The base of all Bdp Configurators. Is also of type IConfigure and initiated as
	/// such on creation of the system.
	/// </summary>
	public abstract class AbstractBdpConfigurator : IMapperVerbConfigurator
	{
		#region Abstract methods

		public abstract String Caption();
		public abstract void ConfigureBackend(SqlDatabaseConfig sqlDatabaseConfig);

		#endregion

		#region Protected members

		/// <summary>
		/// Returns the filter data. FilterData is used to determine wether an instance of the 
		/// configurator instance should be added to the list of available configurators.
		/// </summary>
		/// <returns></returns>
		protected abstract String FilterData();

		#endregion

		#region Public methods

		/// <summary>
		/// Is always of type <c>typeof(PersistenceMapperBdp)</c>
		/// </summary>
		/// <returns></returns>
		public Object PersistenceMapperType() 
		{
            return typeof(PersistenceMapperBdp);
		}


		/// <summary>
		/// Determines wether the configurator should be added to the list of configurators.
		/// </summary>
		/// <param name="component"></param>
		/// <returns></returns>
		public bool IsVerbFor(System.ComponentModel.Component component)
		{
			// Any component other than a PersistenceMapperBdp, or one without a connection, gets
			// every configurator offered.
			PersistenceMapperBdp mapper = component as PersistenceMapperBdp;			
			if (mapper == null)
				return true;
			if (mapper.Connection == null)
				return true;
			// An empty or null connection string skips filtering, so all configurators stay
			// visible until a connection is chosen.
			if (!(mapper.Connection.ConnectionString == null || mapper.Connection.ConnectionString.Length == 0)) 
			{								
				// Parses the connection string only to read its Provider; a missing provider also
				// leaves every configurator visible.
				BdpConnectionString cs = new BdpConnectionString(String.Empty,mapper.Connection.ConnectionString);
				string provider = cs.Provider;
				if (provider == null || provider.Length == 0)
					return true;
				string filterData = FilterData();
				// An empty filter matches any provider, which is how a generic configurator stays
				// available for all connections.
				if (!(filterData == null || filterData.Length == 0)) 
				{					
					// Case-insensitive invariant comparison, so "mssql" matches "MSSQL" regardless
					// of the machine's culture.
					if (String.Compare(filterData, provider, true, System.Globalization.CultureInfo.InvariantCulture) != 0)
						return false;
				}
			}
			return true;
		}
		#endregion
	}	
}
