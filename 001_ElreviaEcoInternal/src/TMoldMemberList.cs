using System;
using System.Collections.Generic;
using Elrevia.Delphi;

namespace Eco.Internal
{
	/// <summary>A list of members of model classes, looked up by name.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldMeta")]
	public class TMoldMemberList : List<TMoldMember>
	{
		public TMoldMember get_ItemsByName(string name)
		{
			foreach (TMoldMember m in this)
				if (string.Equals(m.Name, name, StringComparison.Ordinal))
					return m;
			return null;
		}
	}
}
