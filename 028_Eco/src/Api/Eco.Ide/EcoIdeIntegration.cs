using System;
using System.Collections;

namespace Eco.Ide
{
	/// <summary>
	/// Where the ECO tools find the services of the IDE they run in (IIdeService, IMenuService,
	/// IModelService, ...): the host integration registers them, the tools look them up by type.
	/// </summary>
	public sealed class EcoIdeIntegration
	{
		private static readonly Hashtable services = new Hashtable();

		private EcoIdeIntegration() { }

		/// <summary>Registers the service for its type; a later registration replaces an earlier one.</summary>
		public static void RegisterService(Type serviceType, object service)
		{
			if (serviceType == null)
				throw new ArgumentNullException("serviceType");
			lock (services)
			{
				if (service == null)
					services.Remove(serviceType);
				else
					services[serviceType] = service;
			}
		}

		/// <summary>The service registered for the type, or null.</summary>
		public static object GetService(Type serviceType)
		{
			lock (services)
				return services[serviceType];
		}
	}
}
