using System;
using Elrevia.Delphi;

namespace Eco.Internal
{
	/// <summary>
	/// Boxing of Integer values as the core stores them in attributes and OCL values: Box gives the
	/// .NET boxed value, UnBox reads one back (converting a value of another primitive type).
	/// </summary>
	[TUnitNameAttribute("Elrevia.Eco.Internal.BoldPortTemp")]
	public partial class TBoxedInteger : TBoxed
	{
		public static object Box(int value)
		{
			return value;
		}

		/// <summary>A null value reads as 0.</summary>
		public static int UnBox(object value)
		{
			return value == null ? 0 : Convert.ToInt32(value);
		}
	}
}
