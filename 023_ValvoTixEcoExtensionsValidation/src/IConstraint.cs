/*
 * Defines a rule that reports its own validity and a source that appends rules for one object or
 * for a list of objects, in both ArrayList and generic List forms.
 */
using Eco.ObjectRepresentation;

namespace ValvoTix.EcoExtensions.Validation
{
	public interface IConstraint
	{
		#region Properties
		IObject Instance{ get; }
		string Name{ get; }
		string Expression{ get; }
		bool IsValid{ get; }
		#endregion
	}

	public interface IConstraintProvider
	{
		void GetConstraintsForObject(IObject instance, ref System.Collections.ArrayList constraints);
		void GetConstraintsForObject(IObject instance, System.Collections.Generic.List<IConstraint> constraints);
		void GetConstraintsForObjects(IObjectList objectList, System.Collections.Generic.List<IConstraint> constraints);
		void GetConstraintsForObjects(Eco.ObjectRepresentation.IObjectList objectList, ref System.Collections.ArrayList constraints);
	}
}
