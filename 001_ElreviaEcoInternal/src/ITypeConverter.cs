using Elrevia.Delphi;

namespace Eco.Internal
{
	/// <summary>Converts a value of one attribute type to another (the type system holds one per pair of types).</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public interface ITypeConverter
	{
		object Convert(object value);
	}
}
