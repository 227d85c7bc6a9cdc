// Stand-in for the `Elrevia.Delphi` runtime's Elrevia.Delphi.SysUtils namespace: the parts import it and call nothing in it.
namespace Elrevia.Delphi.SysUtils
{
	internal static class Namespace
	{
	}
}
