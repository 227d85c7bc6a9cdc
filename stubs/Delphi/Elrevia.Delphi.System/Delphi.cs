// Stand-in for the `Elrevia.Delphi` runtime's Elrevia.Delphi.System.Delphi helpers.
using System;

namespace Elrevia.Delphi.System
{
	public static class Delphi
	{
		/// <summary>The ordinal of an enumeration value.</summary>
		public static int IntegerFromEnum(Enum value)
		{
			return value == null ? 0 : unchecked((int)Convert.ToInt64(value));
		}
	}
}
