/*
 * Adapts an Eco.ModelLayer.Datatype on top of ClassifierImpl and exposes its TypedFeature
 * collection.
 */
using System.Collections.Generic;

namespace Eco.ModelLayer.Integration
{
	public class DatatypeImpl: ClassifierImpl, Datatype
	{
		public DatatypeImpl(Eco.ModelLayer.Datatype source)
			: base(source)
		{ }

		private Eco.ModelLayer.Datatype Adaptee
		{
			get
			{
				return this.MLObject as Eco.ModelLayer.Datatype;
			}
		}

		#region Datatype Members

		#region Multilink

		public System.Collections.Generic.IList<StructuralFeature> TypedFeature
		{
			get
			{
				// Items are wrapped with the base StructuralFeatureImpl type, and each read builds
				// a new Multilink.
				return new Multilink<StructuralFeature, StructuralFeatureImpl, Eco.ModelLayer.StructuralFeature>
					(Adaptee.TypedFeature);
			}
		}

		#endregion

		#endregion
	}
}
