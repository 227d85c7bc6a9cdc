/*
 * Keeps a table of service objects keyed by type; registering stores one instance per type,
 * replacing any earlier one, and lookup returns null for a type never registered.
 */
using System;
using System.Collections;
using Eco.ObjectRepresentation;

namespace Eco.Framework
{

	public class EcoServiceProvider : IEcoServiceProvider
	{
		private Hashtable services = new Hashtable();

		public EcoServiceProvider() : base()
		{
		}

		public virtual object GetEcoService(Type serviceType)
		{
			return services[serviceType];
		}

		public virtual void RegisterEcoService(Type serviceType, object service)
		{
			services[serviceType] = service;
		}
	}
}
