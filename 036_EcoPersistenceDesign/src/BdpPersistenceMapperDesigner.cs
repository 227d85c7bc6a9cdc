/*
 * Extends the persistence handle designer for the Bdp mapper: its static constructor registers the
 * mapper's attribute mappers, one configurator per supported database setup, and the
 * connection-string validator, all before the designer type is first used.
 */
using Eco.Persistence;
using Eco.Persistence.Design;


namespace Eco.Persistence.Design
{
	public class BdpPersistenceMapperDesigner : PersistenceHandleDesigner
	{
		/// <summary>
		/// A static constructor runs once per application domain, so these registrations are not
		/// repeated for each designer instance.
		/// </summary>
		static BdpPersistenceMapperDesigner()
		{
			PersistenceMapperBdp.RegisterAttributeMappers();
			RegisterConfigurators();
			RegisterValidators();
		}

		private static void RegisterValidators() 
		{
			Eco.Handles.Design.FormValidator.Registry.Add(new PMapperBdpValidator()); 
		}

		private static void RegisterConfigurators() 
		{
			RegisterConfigurator(new MySql4ConfiguratorBdp());
			RegisterConfigurator(new MySql5ConfiguratorBdp());
			RegisterConfigurator(new AnsiConfigurator());
			RegisterConfigurator(new Interbase3Configurator());
			RegisterConfigurator(new OracleConfigurator());
			RegisterConfigurator(new SQLServerConfiguratorBdp());
			RegisterConfigurator(new SQLServer7ConfiguratorBdp());
			RegisterConfigurator(new DB2Configurator());
			RegisterConfigurator(new SybaseConfigurator());
			RegisterConfigurator(new AccessConfiguratorBdp());
		}
	}
}
