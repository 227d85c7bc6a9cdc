using System.Collections;

namespace Eco.UmlRt
{
	public interface IConstraint : IModelElement
	{
		IExpression Body { get; }
	}

	/// <summary>
	/// The collection is non-generic, so foreach yields object and each item needs a cast to
	/// IConstraint.
	/// </summary>
	public interface IConstraintCollection : IEnumerable
	{
		int Count { get; }
		IConstraint this[int index] { get; }
	}
}
