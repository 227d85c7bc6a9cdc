using System;
using Elrevia.Delphi;

namespace Eco.Internal
{
	/// <summary>An OCL constraint of a model element: its name, OCL body and description.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldMeta")]
	public class TMoldConstraint
	{
		private string name;
		private string body;
		private string description;

		public TMoldConstraint(string name, string body, string description)
		{
			this.name = name ?? "";
			this.body = body ?? "";
			this.description = description ?? "";
		}

		public string Name { get { return name; } }
		public string Body { get { return body; } }
		public string Description { get { return description; } }
	}
}
