/*
 * Abstract base for region factories, which fill or return the regions for an object or one of its
 * members; System exposes the boldSystem field.
 */
using Elrevia.Delphi;

namespace Eco.Internal
{
	[Elrevia.Delphi.TUnitName("Elrevia.Eco.Internal.BoldSystem")]
	public abstract class TBoldAbstractRegionFactory
	{
		internal TBoldSystem boldSystem;
		
		public abstract void GetRegionsForObject(TBoldObject Obj, System.Collections.ArrayList ResultList);
		public abstract System.Collections.ArrayList GetRegionsForMember(TBoldObject Obj, global::Eco.UmlRt.IStructuralFeature StructuralFeature);
		
		protected internal TBoldSystem System
		{
			get
			{
				return boldSystem;
			}
		}
	}
}
