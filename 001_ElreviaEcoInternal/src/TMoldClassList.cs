using System;
using System.Collections.Generic;
using Elrevia.Delphi;

namespace Eco.Internal
{
	/// <summary>A list of model classes, looked up by name (case sensitive, as OCL).</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldMeta")]
	public class TMoldClassList : List<TMoldClass>
	{
		public TMoldClass get_ItemsByName(string name)
		{
			foreach (TMoldClass c in this)
				if (string.Equals(c.Name, name, StringComparison.Ordinal))
					return c;
			return null;
		}
	}
}
