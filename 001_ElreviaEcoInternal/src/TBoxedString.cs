using System;

namespace Eco.Internal
{
	public partial class TBoxedString
	{
		public static object Box(string value)
		{
			return value;
		}

		/// <summary>A null value reads as null; another value as its text.</summary>
		public static string UnBox(object value)
		{
			return value == null ? null : value.ToString();
		}
	}
}
