namespace Eco.ObjectRepresentation
{
	/// <summary>What an element holds.</summary>
	public enum ContentType
	{
		Undefined,
		Primitive,
		Object,
		ObjectList,
		List,
		Tuple,
		Constraint
	}
}
