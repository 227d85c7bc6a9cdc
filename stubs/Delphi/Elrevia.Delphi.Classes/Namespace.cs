// Stand-in for the `Elrevia.Delphi` runtime's Elrevia.Delphi.Classes namespace: the parts import it and call nothing in it.
namespace Elrevia.Delphi.Classes
{
	internal static class Namespace
	{
	}
}
