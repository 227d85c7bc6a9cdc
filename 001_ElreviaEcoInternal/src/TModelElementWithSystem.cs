using System;
using Elrevia.Delphi;

namespace Eco.Internal
{
	/// <summary>An element of the run-time type system that knows the type system it belongs to.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TModelElementWithSystem : TModelElementImpl
	{
		private TBoldSystemTypeInfo systemTypeInfo;

		public TModelElementWithSystem(string ExpressionName, TBoldSystemTypeInfo SystemTypeInfo)
			: base(ExpressionName)
		{
			systemTypeInfo = SystemTypeInfo;
		}

		public TModelElementWithSystem(TMoldElement MoldElement, string ExpressionName, TBoldSystemTypeInfo SystemTypeInfo)
			: base(ExpressionName)
		{
			// The system is stored before InitFromMoldElement runs, so code reached from it can
			// already read SystemTypeInfo.
			systemTypeInfo = SystemTypeInfo;
			InitFromMoldElement(MoldElement, SystemTypeInfo);
		}

		[System.ComponentModel.BrowsableAttribute(false)]
		public TBoldSystemTypeInfo SystemTypeInfo
		{
			get { return systemTypeInfo; }
		}
	}
}
