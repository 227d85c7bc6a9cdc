using System;
using Elrevia.Delphi;

namespace Eco.Internal
{
	/// <summary>
	/// Boxing of DateTime values as the core stores them in attributes and OCL values: Box gives the
	/// .NET boxed value, UnBox reads one back (converting a value of another primitive type).
	/// </summary>
	[TUnitNameAttribute("Elrevia.Eco.Internal.BoldPortTemp")]
	public partial class TBoxedDateTime : TBoxed
	{
		public static object Box(DateTime value)
		{
			return value;
		}

		/// <summary>A null value reads as DateTime.MinValue.</summary>
		public static DateTime UnBox(object value)
		{
			return value == null ? DateTime.MinValue : Convert.ToDateTime(value);
		}
	}
}
