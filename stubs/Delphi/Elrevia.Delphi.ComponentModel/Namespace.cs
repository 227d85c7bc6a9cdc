// Stand-in for the `Elrevia.Delphi` runtime's Elrevia.Delphi.ComponentModel namespace: the parts import it and call nothing in it.
namespace Elrevia.Delphi.ComponentModel
{
	internal static class Namespace
	{
	}
}
