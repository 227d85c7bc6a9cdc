using System;
using System.Collections.Generic;

namespace Eco.ModelLayer.Integration
{
	/// <summary>
	/// The integration's view of a project's model (Bds.IModel): its packages come back as their
	/// wrappers, read live from the model's space.
	/// </summary>
	public class ModelImpl : IModel
	{
		private readonly Bds.IModel model;

		public ModelImpl(Bds.IModel model)
		{
			this.model = model;
		}

		/// <summary>The wrapped model.</summary>
		public Bds.IModel Model
		{
			get { return model; }
		}

		public IList<Package> Packages
		{
			get
			{
				List<Package> result = new List<Package>();
				foreach (Eco.ModelLayer.Package package in model.Space.AllPackages)
					result.Add(ModelLayerSupport.Convert(package) as Package);
				return result;
			}
		}
	}
}
