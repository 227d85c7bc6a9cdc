using System;
using Elrevia.Delphi;
using Eco.UmlRt;

namespace Eco.Internal
{
	/// <summary>
	/// A subregion of a region (Owner): the region Subregion of the objects reached from the
	/// owner's root object through the association end Navigation.
	/// </summary>
	[TUnitName("Elrevia.Eco.Internal.BoldRegionDefinitions")]
	public class TBoldSubregionReference
	{
		private TBoldConcreteRegionDefinition owner;
		private IAssociationEnd navigation;
		private TBoldConcreteRegionDefinition subregion;

		public TBoldSubregionReference(TBoldConcreteRegionDefinition Owner, IAssociationEnd Navigation, TBoldConcreteRegionDefinition Subregion)
		{
			owner = Owner;
			navigation = Navigation;
			subregion = Subregion;
		}

		public TBoldConcreteRegionDefinition Owner { get { return owner; } }
		public IAssociationEnd Navigation { get { return navigation; } }
		public TBoldConcreteRegionDefinition Subregion { get { return subregion; } }
	}
}
