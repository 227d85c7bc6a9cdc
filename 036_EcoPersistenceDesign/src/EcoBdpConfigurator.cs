/*
 * Concrete Bdp configurators, each pairing a caption resource, a provider name used as filter
 * data, and one database engine. The shared base passes that engine and the SQL database config to
 * the engine initializer, so applying a configurator writes that one engine's settings into the
 * config. Because filter data is matched only against the connection's provider, configurators
 * that share a provider are all offered for the same connection.
 */
using System;
using Eco.Persistence.Configuration;

namespace Eco.Persistence.Design 
{

	internal abstract class EcoBdpConfigurator : AbstractBdpConfigurator
	{
		/// <summary>
		/// Configures the DataBaseEngine
		/// </summary>
		/// <param name="sqlDatabaseConfig"></param>
		public override void ConfigureBackend(SqlDatabaseConfig sqlDatabaseConfig) 
		{
			// Fills sqlDatabaseConfig with the settings of the engine the subclass names; the
			// engine is the only input subclasses vary here.
			DatabaseEngineInitializer.InitializeDbEngineSettings(SupportedDataBaseEngine(), sqlDatabaseConfig);
		}

		/// <summary>
		/// Each subclass returns one fixed engine value, so two subclasses with the same provider
		/// filter can still apply different settings.
		/// </summary>
		public abstract DataBaseEngine SupportedDataBaseEngine();
	}

	internal class AnsiConfigurator : EcoBdpConfigurator 
	{
		public override String Caption() 
		{			
			return PersistenceStringRes.sANSI92Setup;
		}

		/// <summary>
		/// Returns an empty string. No filtering is needed.
		/// </summary>
		/// <returns></returns>
		protected override String FilterData() 
		{
			// With empty filter data, IsVerbFor skips the provider comparison, so the ANSI-92
			// setup is offered whatever provider the connection string names.
			return String.Empty;
		}

		public override DataBaseEngine SupportedDataBaseEngine()
		{
			return DataBaseEngine.Ansi92;
		}
	}

	internal class Interbase3Configurator : EcoBdpConfigurator 
	{		
		public override String Caption() 
		{			
			return PersistenceStringRes.sInterbase3Setup;
		}

		protected override String FilterData() 
		{
			// The comparison ignores case, so a connection string provider written as "interbase"
			// still matches this configurator.
			return BdpProvider.Interbase;
		}

		public override DataBaseEngine SupportedDataBaseEngine()
		{
			return DataBaseEngine.Interbase;
		}
	}

	internal class OracleConfigurator : EcoBdpConfigurator 
	{
		public override String Caption() 
		{			
			return PersistenceStringRes.sOracleSetup;
		}

		protected override String FilterData() 
		{
			return BdpProvider.Oracle;
		}

		public override DataBaseEngine SupportedDataBaseEngine()
		{
			return DataBaseEngine.Oracle;
		}
	}

	internal class SQLServerConfiguratorBdp : EcoBdpConfigurator 
	{
		public override String Caption() 
		{			
			return PersistenceStringRes.sSqlServerSetup;
		}

		protected override String FilterData() 
		{
			return BdpProvider.SqlServer;
		}

		public override DataBaseEngine SupportedDataBaseEngine()
		{
			return DataBaseEngine.SqlServer;
		}
	}	


	internal class SQLServer7ConfiguratorBdp : EcoBdpConfigurator 
	{
		public override String Caption() 
		{			
			return PersistenceStringRes.sSqlServer7Setup;
		}

		protected override String FilterData() 
		{
			// Shares the MSSQL filter with SQLServerConfiguratorBdp, so both setups appear for a
			// SQL Server connection and only the engine passed to the initializer differs.
			return BdpProvider.SqlServer;
		}

		public override DataBaseEngine SupportedDataBaseEngine()
		{
			return DataBaseEngine.SqlServer7;
		}
	}	

	internal class DB2Configurator : EcoBdpConfigurator 
	{
		public override String Caption() 
		{			
			return PersistenceStringRes.sDB2Setup;
		}

		protected override String FilterData() 
		{
			return BdpProvider.DB2;
		}

		public override DataBaseEngine SupportedDataBaseEngine()
		{
			return DataBaseEngine.DB2;
		}
	}	

	internal class SybaseConfigurator : EcoBdpConfigurator 
	{
		public override String Caption() 
		{			
			return PersistenceStringRes.sSybaseSetup;
		}

		protected override String FilterData() 
		{
			return BdpProvider.Sybase;
		}

		public override DataBaseEngine SupportedDataBaseEngine()
		{
			return DataBaseEngine.Sybase;
		}
	}	

	internal class AccessConfiguratorBdp : EcoBdpConfigurator 
	{
		public override String Caption() 
		{			
			return PersistenceStringRes.sAccessSetup;
		}

		protected override String FilterData() 
		{
			return BdpProvider.Access;
		}

		public override DataBaseEngine SupportedDataBaseEngine()
		{
			return DataBaseEngine.Access;
		}
	}	

	internal class MySql4ConfiguratorBdp : EcoBdpConfigurator 
	{
		public override String Caption() 
		{			
			return PersistenceStringRes.sMySql4Setup;
		}

		protected override String FilterData() 
		{
			return BdpProvider.MySQL;
		}

		public override DataBaseEngine SupportedDataBaseEngine()
		{
			return DataBaseEngine.MySql4;
		}
	}	

	internal class MySql5ConfiguratorBdp : EcoBdpConfigurator 
	{
		public override String Caption() 
		{			
			return PersistenceStringRes.sMySql5Setup;
		}

		protected override String FilterData() 
		{
			// Shares the MySQL filter with MySql4ConfiguratorBdp; both are offered for a MySQL
			// connection, differing only in engine.
			return BdpProvider.MySQL;
		}

		public override DataBaseEngine SupportedDataBaseEngine()
		{
			return DataBaseEngine.MySql5;
		}
	}	
}
