// Stand-in for the Delphi .NET runtime's Elrevia.Delphi.ComponentModel namespace: the parts import it and call nothing in it.
namespace Elrevia.Delphi.ComponentModel
{
	internal static class Namespace
	{
	}
}
