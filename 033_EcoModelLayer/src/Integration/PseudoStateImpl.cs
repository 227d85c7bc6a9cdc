/*
 * Adapts an Eco.ModelLayer.PseudoState, inheriting its public members from VertexImpl and adding
 * none.
 */
namespace Eco.ModelLayer.Integration
{
	public class PseudoStateImpl : VertexImpl, PseudoState
	{
		public PseudoStateImpl(Eco.ModelLayer.PseudoState source)
			: base(source)
		{ }

		private Eco.ModelLayer.PseudoState Adaptee
		{
			get
			{
				return MLObject as Eco.ModelLayer.PseudoState;
			}
		}

		#region PseudoState Members

		#endregion
	}
}
