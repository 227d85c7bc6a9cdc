using System;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Eco.Handles.Design
{
	/// <summary>
	/// What the EcoSpace designer hands a tool of its toolbox when the user runs it: the component
	/// being designed (an EcoSpace, a PersistenceMapperProvider or a persistence mapper) and the
	/// designer's services.
	/// </summary>
	public class ExecuteArgs
	{
		private readonly IComponent component;
		private readonly IServiceProvider serviceProvider;

		public ExecuteArgs(IComponent component, IServiceProvider serviceProvider)
		{
			this.component = component;
			this.serviceProvider = serviceProvider;
		}

		/// <summary>The component the designer shows.</summary>
		public IComponent Component
		{
			get { return component; }
		}

		/// <summary>The designer's services; the component's site when none was given.</summary>
		public IServiceProvider ServiceProvider
		{
			get
			{
				if (serviceProvider != null)
					return serviceProvider;
				return component == null ? null : component.Site;
			}
		}

		/// <summary>The type resolver of the project being designed, or null when the designer has none.</summary>
		public ITypeResolutionService TypeResolutionService
		{
			get
			{
				IServiceProvider services = ServiceProvider;
				return services == null ? null : (ITypeResolutionService)services.GetService(typeof(ITypeResolutionService));
			}
		}
	}
}
