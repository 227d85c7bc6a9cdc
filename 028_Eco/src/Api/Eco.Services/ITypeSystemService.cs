using Eco.UmlRt;

namespace Eco.Services
{
	/// <summary>
	/// The type system that model types are resolved against.
	/// </summary>
	public interface ITypeSystemService
	{
		IEcoTypeSystem TypeSystem { get; }
	}
}
