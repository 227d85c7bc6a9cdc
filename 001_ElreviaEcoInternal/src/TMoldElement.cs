using System;
using System.Collections;
using System.Collections.Specialized;
using Elrevia.Delphi;
using Eco.Internal.Units;

namespace Eco.Internal
{
	/// <summary>
	/// An element of the model as it is read (from code attributes) before the run-time type
	/// system is built from it: a name, a stereotype, tagged values and constraints.
	/// </summary>
	[TUnitName("Elrevia.Eco.Internal.BoldMeta")]
	public abstract class TMoldElement
	{
		private string name;
		private string stereotype = "";
		private Hashtable taggedValues = new Hashtable(StringComparer.OrdinalIgnoreCase);
		private ArrayList constraints = new ArrayList();

		protected TMoldElement(string name)
		{
			this.name = name ?? "";
		}

		public string Name
		{
			get { return name; }
			set { name = value ?? ""; }
		}

		public string ExpressionName
		{
			get { return name; }
		}

		public string Stereotype
		{
			get { return stereotype; }
			set { stereotype = value ?? ""; }
		}

		/// <summary>The model the element belongs to (the model itself for a model).</summary>
		public abstract TMoldModel Model { get; }

		/// <summary>Tag to value, tags compared without case.</summary>
		public Hashtable TaggedValues
		{
			get { return taggedValues; }
		}

		/// <summary>The element's constraints (TMoldConstraint).</summary>
		public ArrayList Constraints
		{
			get { return constraints; }
		}

		/// <summary>
		/// The value of a tag, "" when the element has none. A tag given without the framework's
		/// prefix is also found under it ("SaveAction" finds "Eco.SaveAction").
		/// </summary>
		public string this[string tag]
		{
			get
			{
				string result = taggedValues[tag] as string;
				if (result == null && !tag.StartsWith("Eco.", StringComparison.OrdinalIgnoreCase))
					result = taggedValues["Eco." + tag] as string;
				return result ?? "";
			}
			set
			{
				taggedValues[tag] = value;
			}
		}

		public bool HasTaggedValue(string tag)
		{
			return this[tag].Length > 0;
		}

		public override string ToString()
		{
			return name;
		}
	}
}
