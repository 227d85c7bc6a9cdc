using Elrevia.Delphi;

namespace Eco.Internal
{
	/// <summary>What the steps that wire one association share: the type system being built.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public struct AssociationContext
	{
		public TBoldSystemTypeInfo SystemTypeInfo;
	}
}
