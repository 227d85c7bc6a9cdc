using System.ComponentModel;
using Eco.Persistence.Configuration;

namespace Eco.Persistence.Design
{
	/// <summary>
	/// A setup of the database settings a persistence mapper's designer offers as a verb (the
	/// engine a configuration is made for): its caption, the mapper type it is for, whether it is
	/// offered for a given mapper, and the setup itself.
	/// </summary>
	public interface IMapperVerbConfigurator
	{
		string Caption();

		void ConfigureBackend(SqlDatabaseConfig sqlDatabaseConfig);

		/// <summary>The type of persistence mapper (a Type) this configurator is for.</summary>
		object PersistenceMapperType();

		bool IsVerbFor(Component component);
	}
}
