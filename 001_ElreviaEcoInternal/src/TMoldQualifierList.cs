using System.Collections.Generic;
using Elrevia.Delphi;

namespace Eco.Internal
{
	/// <summary>
	/// The qualifiers of an association end: attributes of the class the end leads to, by which
	/// the linked objects are looked up.
	/// </summary>
	[TUnitName("Elrevia.Eco.Internal.BoldMeta")]
	public class TMoldQualifierList : List<TMoldAttribute>
	{
	}
}
