using Eco.UmlRt;

namespace Eco.ObjectRepresentation
{
	/// <summary>A member value of an object.</summary>
	public interface IProperty : IElement
	{
		IObject Owner { get; }
		IStructuralFeature StructuralFeature { get; }
	}

	/// <summary>
	/// The properties of one object, looked up by position, by name or by structural feature.
	/// </summary>
	public interface IPropertyCollection
	{
		int Count { get; }
		IProperty this[int index] { get; }
		IProperty this[string name] { get; }
		IProperty this[IStructuralFeature feature] { get; }
	}
}
