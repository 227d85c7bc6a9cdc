namespace Eco.Internal.StateMachineTransport
{
	/// <summary>The kinds of vertex a state machine's transport names (by these names).</summary>
	public enum VertexKind
	{
		PseudoState,
		State,
		FinalState
	}
}
