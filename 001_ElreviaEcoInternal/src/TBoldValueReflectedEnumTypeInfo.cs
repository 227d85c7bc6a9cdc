using System;
using System.Globalization;
using Elrevia.Delphi;

namespace Eco.Internal
{
	/// <summary>An enumeration attribute type whose literals are read from a .NET enum.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TBoldValueReflectedEnumTypeInfo : TBoldEnumTypeInfo
	{
		public TBoldValueReflectedEnumTypeInfo(string ExpressionName, Type EnumType, TBoldSystemTypeInfo SystemTypeInfo, object DefaultContent)
			: base(ExpressionName, EnumType, SystemTypeInfo, DefaultContent)
		{
			// A null or non-enum type adds no literals. Each literal takes the member's name and
			// its value converted to int. A member outside the int range, which is possible with a
			// long-based enum, makes Convert throw.
			if (EnumType != null && EnumType.IsEnum)
			{
				Array values = Enum.GetValues(EnumType);
				foreach (object value in values)
					AddLiteral(Enum.GetName(EnumType, value), Convert.ToInt32(value, CultureInfo.InvariantCulture));
			}
		}
	}
}
