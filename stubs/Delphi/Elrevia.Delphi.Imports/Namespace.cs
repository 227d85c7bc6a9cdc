// Stand-in for the `Elrevia.Delphi` runtime's Elrevia.Delphi.Imports namespace: the parts import it and call nothing in it.
namespace Elrevia.Delphi.Imports
{
	internal static class Namespace
	{
	}
}
