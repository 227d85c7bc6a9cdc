/*
 * Adapts an Eco.ModelLayer.FinalState, inheriting its public members from StateImpl and adding
 * none.
 */
namespace Eco.ModelLayer.Integration
{
	public class FinalStateImpl : StateImpl, FinalState
	{
		public FinalStateImpl(Eco.ModelLayer.FinalState source)
			: base(source)
		{ }

		private Eco.ModelLayer.FinalState Adaptee
		{
			get
			{
				return MLObject as Eco.ModelLayer.FinalState;
			}
		}

		#region FinalState Members

		#endregion
	}
}
