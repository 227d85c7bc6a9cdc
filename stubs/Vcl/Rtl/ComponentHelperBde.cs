// Stand-in for the `Elrevia.Vcl` runtime's TComponentHelper: the Name accessor under its compiled name, as the `DBTables` session code calls it.
using System.ComponentModel;

namespace Elrevia.Vcl
{
	public static partial class TComponentHelper
	{
		public static string get_Name(Component Self) { return GetName(Self); }
	}
}
