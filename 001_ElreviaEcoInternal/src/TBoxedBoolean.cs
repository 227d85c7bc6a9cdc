using System;
using Elrevia.Delphi;

namespace Eco.Internal
{
	/// <summary>
	/// Boxing of Boolean values as the core stores them in attributes and OCL values: Box gives the
	/// .NET boxed value, UnBox reads one back (converting a value of another primitive type).
	/// </summary>
	[TUnitNameAttribute("Elrevia.Eco.Internal.BoldPortTemp")]
	public partial class TBoxedBoolean : TBoxed
	{
		private static readonly object BoxedTrue = true;
		private static readonly object BoxedFalse = false;

		/// <summary>The two boxed booleans are shared, so boxing allocates nothing.</summary>
		public static object Box(bool value)
		{
			return value ? BoxedTrue : BoxedFalse;
		}

		public static bool UnBox(object value)
		{
			return value != null && Convert.ToBoolean(value);
		}
	}
}
