namespace Eco.UmlRt
{
	public interface IModelElement
	{
		string Name { get; }
		ITaggedValueCollection TaggedValues { get; }
		IConstraintCollection Constraints { get; }
		/// <summary>
		/// When model elements key a hashed collection, pair IsSame with GetIsSameHashCode, not
		/// Equals with GetHashCode.
		/// </summary>
		bool IsSame(IModelElement value);
		int GetIsSameHashCode();
	}
}
