using Elrevia.Delphi;

namespace Eco.Internal
{
	/// <summary>What deleting an object does to the objects linked through an association end.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldMeta")]
	public enum TDeleteAction
	{
		/// <summary>Chosen from the aggregation: composite ends cascade, others allow.</summary>
		daDefault,
		daAllow,
		daProhibit,
		daCascade
	}
}
