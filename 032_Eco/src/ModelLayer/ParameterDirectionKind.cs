namespace Eco.ModelLayer
{
	/// <summary>The direction of a parameter. The upper-case names are another spelling used by the code mappings.</summary>
	public enum ParameterDirectionKind
	{
		In,
		Out,
		InOut,
		Return,
		ReturnParameter = Return,
		IN = In,
		OUT = Out,
		INOUT = InOut
	}
}
