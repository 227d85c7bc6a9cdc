using System;
using Elrevia.Delphi;
using Eco.Internal.Units;

namespace Eco.Internal
{
	/// <summary>A value of one type was given where a type it does not conform to is needed.</summary>
	[Serializable]
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class ArgumentNonConformException : EcoException
	{
		private string fromType;
		private string toType;

		public ArgumentNonConformException(string FromType, string ToType)
			: base(Elrevia.Delphi.Units.System.LoadResString(typeof(RTModelConst), RTModelConst.sArgumentNonConform), new object[] { FromType, ToType }, Eco.Exceptions.EcoExceptionFlags.None)
		{
			fromType = FromType;
			toType = ToType;
		}

		public string FromType
		{
			get { return fromType; }
		}

		public string ToType
		{
			get { return toType; }
		}
	}
}
