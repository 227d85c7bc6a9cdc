using System;

namespace Eco.ObjectRepresentation
{
	public interface IEcoServiceProvider
	{
		/// <summary>The service registered for <paramref name="serviceType"/>, or null.</summary>
		object GetEcoService(Type serviceType);
	}

	/// <summary>The typed form of <see cref="IEcoServiceProvider.GetEcoService"/>.</summary>
	public static class EcoServiceProviderExtensions
	{
		/// <summary>The service registered for <typeparamref name="T"/>, or null.</summary>
		public static T GetEcoService<T>(this IEcoServiceProvider serviceProvider) where T : class
		{
			if (serviceProvider == null)
				throw new ArgumentNullException("serviceProvider");
			return serviceProvider.GetEcoService(typeof(T)) as T;
		}
	}
}
