using Elrevia.Delphi;
using Eco.Internal;

namespace Eco
{
	/// <summary>Gives the model (as read from code) that a type system was built from.</summary>
	[TUnitName("Elrevia.Eco.AbstractEcoSpace")]
	public interface IMoldModelProvider
	{
		TMoldModel MoldModel { get; }
	}
}
