namespace Eco.Handles
{
	/// <summary>A column of a handle: a named OCL expression evaluated on each item.</summary>
	public interface IColumn
	{
		string Name { get; }
		string Expression { get; }
	}
}
