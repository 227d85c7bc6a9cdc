// Stand-in for the `Elrevia.Delphi` runtime's Elrevia.Delphi.Math namespace: the parts import it and call nothing in it.
namespace Elrevia.Delphi.Math
{
	internal static class Namespace
	{
	}
}
