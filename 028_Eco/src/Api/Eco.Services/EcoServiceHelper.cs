using System;
using Eco.Exceptions;
using Eco.ObjectRepresentation;

namespace Eco.Services
{
	/// <summary>
	/// The services of a space, reached from the space itself (any service provider) or from one
	/// of its objects. A service the space does not offer is an error.
	/// </summary>
	public static class EcoServiceHelper
	{
		public static IOclService GetOclService(object serviceProvider)
		{
			return (IOclService)GetService(serviceProvider, typeof(IOclService));
		}

		public static IOclPsService GetOclPsService(object serviceProvider)
		{
			return (IOclPsService)GetService(serviceProvider, typeof(IOclPsService));
		}

		public static IExternalIdService GetExternalIdService(object serviceProvider)
		{
			return (IExternalIdService)GetService(serviceProvider, typeof(IExternalIdService));
		}

		public static IPersistenceService GetPersistenceService(object serviceProvider)
		{
			return (IPersistenceService)GetService(serviceProvider, typeof(IPersistenceService));
		}

		public static IDirtyListService GetDirtyListService(object serviceProvider)
		{
			return (IDirtyListService)GetService(serviceProvider, typeof(IDirtyListService));
		}

		public static IExtentService GetExtentService(object serviceProvider)
		{
			return (IExtentService)GetService(serviceProvider, typeof(IExtentService));
		}

		public static IObjectFactoryService GetObjectFactoryService(object serviceProvider)
		{
			return (IObjectFactoryService)GetService(serviceProvider, typeof(IObjectFactoryService));
		}

		/// <summary>
		/// A service the provider lacks raises EcoException and never returns null, so the typed
		/// getters cast without a check.
		/// </summary>
		private static object GetService(object serviceProvider, Type serviceType)
		{
			IEcoServiceProvider provider = ProviderOf(serviceProvider);
			object result = provider.GetEcoService(serviceType);
			if (result == null)
				throw new EcoException(serviceType.Name + " is not available from " + provider.GetType().Name);
			return result;
		}

		/// <summary>The service provider itself, or the space an object belongs to.</summary>
		private static IEcoServiceProvider ProviderOf(object serviceProvider)
		{
			// Tried in order: the provider itself, then an IObject, then an IObjectProvider's
			// object. Anything that is both a provider and an object counts as a provider.
			if (serviceProvider == null)
				throw new ArgumentNullException("serviceProvider");
			IEcoServiceProvider provider = serviceProvider as IEcoServiceProvider;
			if (provider != null)
				return provider;
			IObject obj = serviceProvider as IObject;
			if (obj == null && serviceProvider is IObjectProvider)
				obj = ((IObjectProvider)serviceProvider).AsIObject();
			// An object with no ServiceProvider fails like any other unsupported argument.
			if (obj != null && obj.ServiceProvider != null)
				return obj.ServiceProvider;
			throw new ArgumentException(serviceProvider.GetType().FullName + " is neither a service provider nor an object of a space", "serviceProvider");
		}
	}
}
