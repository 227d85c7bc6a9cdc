using System;
using System.Collections;
using Elrevia.Delphi;
using Eco.UmlRt;

namespace Eco.Internal
{
	/// <summary>The methods of a class in the type system (the model read from code declares none).</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TBoldMethodRTInfoList : TBoldMetaElementList, IMethodCollection
	{
		public IMethod this[int index]
		{
			get { return (IMethod)BaseGetItem(index); }
		}

		public IMethod GetItemByName(string name)
		{
			return BaseGetItemByExpressionName(name) as IMethod;
		}
	}
}
