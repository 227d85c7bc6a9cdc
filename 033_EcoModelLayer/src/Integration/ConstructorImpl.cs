/*
 * Adapts an Eco.ModelLayer.Constructor, adding no public members to those inherited from
 * BehavioralFeatureImpl.
 */
namespace Eco.ModelLayer.Integration
{
	public class ConstructorImpl : BehavioralFeatureImpl, Constructor 
	{
		public ConstructorImpl(Eco.ModelLayer.Constructor source)
			: base(source)
		{ }

		private Eco.ModelLayer.Constructor Adaptee
		{
			get
			{
				return this.MLObject as Eco.ModelLayer.Constructor;
			}
		}
	}
}
