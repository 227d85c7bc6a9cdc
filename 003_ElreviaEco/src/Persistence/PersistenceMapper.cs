/*
 * Component that lends a persistence mapper for a type system and takes it back; DefaultEcoSpace
 * borrows one on activation and returns it on deactivation.
 */
using System.ComponentModel;
using Eco.Services;

namespace Eco.Persistence
{
	public abstract class PersistenceMapper : Component, IPersistencemapperProvider
	{
		public abstract IPersistenceMapper GetPersistenceMapper(ITypeSystemService typeSystemService);

		public abstract void ReturnPersistenceMapper(IPersistenceMapper persistenceMapper);
	}
}
