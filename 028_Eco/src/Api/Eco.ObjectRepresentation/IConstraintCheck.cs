using Eco.UmlRt;

namespace Eco.ObjectRepresentation
{
	/// <summary>The result of checking one constraint on one object: its value is true when the object meets it.</summary>
	public interface IConstraintCheck : IElement
	{
		IConstraint Constraint { get; }
		IObject Subject { get; }
	}
}
