// Stand-in for the `Elrevia.Delphi` runtime's Elrevia.Delphi.Exceptions namespace: the parts import it and call nothing in it.
namespace Elrevia.Delphi.Exceptions
{
	internal static class Namespace
	{
	}
}
