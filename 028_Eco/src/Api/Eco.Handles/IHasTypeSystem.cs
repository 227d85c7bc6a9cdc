using Eco.UmlRt;

namespace Eco.Handles
{
	/// <summary>A component that knows a type system (the designer's type name editors read it).</summary>
	public interface IHasTypeSystem
	{
		IEcoTypeSystem TypeSystem { get; }
	}
}
