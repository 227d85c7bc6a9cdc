/*
 * Abstract base for an optimistic-lock handler attached to a system as a system extension.
 * Subclasses write lock data into a precondition and check, or extend, an enclosure list for an
 * object. OldValues reads the system's old-value datablock afresh on each access, giving
 * subclasses the values recorded before modification.
 */
using Elrevia.Delphi;

namespace Eco.Internal
{
	[Elrevia.Delphi.TUnitName("Elrevia.Eco.Internal.BoldSystem")]
	public abstract class TBoldAbstractOptimisticLockHandler : TBoldSystemExtension
	{
		public abstract void AddOptimisticLocks(global::Eco.ObjectRepresentation.IObjectList ObjectList, global::Eco.Persistence.OptimisticLockingPrecondition PreCondition);
		public abstract void EnsureEnclosure(TBoldObject Obj, global::Eco.ObjectRepresentation.IObjectList Enclosure, bool ValidateOnly, ref bool ListIsEnclosure);
		
		private global::Eco.DataRepresentation.Datablock GetOldValuesDatablock()
		{
			global::Eco.DataRepresentation.Datablock oldValues = BoldSystem.OldValueHandler.OldValues;
			return oldValues;
		}

		protected global::Eco.DataRepresentation.Datablock OldValues
		{
			get
			{
				global::Eco.DataRepresentation.Datablock oldValues = GetOldValuesDatablock();
				return oldValues;
			}
		}

		public TBoldAbstractOptimisticLockHandler(TBoldSystem System) : base(System)
		{
		}
	}
}
