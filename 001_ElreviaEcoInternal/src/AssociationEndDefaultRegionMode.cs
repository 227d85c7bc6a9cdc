using Elrevia.Delphi;

namespace Eco.Internal
{
	/// <summary>Whether an association end takes part in the default regions of its class.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldMeta")]
	public enum AssociationEndDefaultRegionMode
	{
		/// <summary>Chosen from the end: composite and embedded ends are in the region.</summary>
		Default,
		Existence,
		Cascade,
		None
	}
}
