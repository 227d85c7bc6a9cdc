using System;
using System.Collections.Generic;
using Elrevia.Delphi;

namespace Eco.Internal
{
	/// <summary>A list of the model's associations, looked up by name.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldMeta")]
	public class TMoldAssociationList : List<TMoldAssociation>
	{
		public TMoldAssociation get_ItemsByName(string name)
		{
			foreach (TMoldAssociation a in this)
				if (string.Equals(a.Name, name, StringComparison.Ordinal))
					return a;
			return null;
		}
	}
}
