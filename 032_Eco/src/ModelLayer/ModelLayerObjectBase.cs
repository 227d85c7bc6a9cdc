using System;
using Eco.ObjectImplementation;
using Eco.ObjectRepresentation;

namespace Eco.ModelLayer
{
	/// <summary>
	/// The code base of the model-layer metaclasses. Each metaclass is a class of the
	/// EcoModelLayerSpace's model; its members are read and written through the object's content
	/// in the space, by their loopback index.
	/// </summary>
	public abstract class ModelLayerObjectBase : IObjectProvider
	{
		protected readonly IContent eco_Content;

		/// <summary>An object the space already holds (made by the space when it is first handed out).</summary>
		protected ModelLayerObjectBase(IContent content)
		{
			eco_Content = content;
		}

		/// <summary>A new object in the space.</summary>
		protected ModelLayerObjectBase(IEcoServiceProvider serviceProvider)
		{
			if (serviceProvider == null)
				throw new ArgumentNullException("serviceProvider");
			IInternalObjectContentFactory factory = (IInternalObjectContentFactory)serviceProvider.GetEcoService(typeof(IInternalObjectContentFactory));
			if (factory == null)
				throw new InvalidOperationException(typeof(IInternalObjectContentFactory).Name);
			eco_Content = factory.CreateContentForNewObject(this);
		}

		public IObjectInstance AsIObject()
		{
			return eco_Content.AsIObject();
		}

		IObject IObjectProvider.AsIObject() { return AsIObject(); }
	}
}
