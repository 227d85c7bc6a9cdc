using System;
using Elrevia.Delphi;

namespace Eco.Internal
{
	/// <summary>
	/// An association of the model: its two ends (Roles[0] and Roles[1]) and, for an association
	/// class, the class whose objects are the links.
	/// </summary>
	[TUnitName("Elrevia.Eco.Internal.BoldMeta")]
	public class TMoldAssociation : TMoldElement
	{
		private TMoldModel model;
		private TMoldRole[] roles = new TMoldRole[2];
		private TMoldClass linkClass;
		private Type boxedType;

		public TMoldAssociation(TMoldModel model, string name)
			: base(name)
		{
			this.model = model;
			if (model != null)
				model.Associations.Add(this);
		}

		public override TMoldModel Model
		{
			get { return model; }
		}

		/// <summary>The two ends; an end not read yet is null.</summary>
		public TMoldRole[] Roles
		{
			get { return roles; }
		}

		/// <summary>The association class, or null.</summary>
		public TMoldClass LinkClass
		{
			get { return linkClass; }
			set
			{
				if (linkClass != null && linkClass.Association == this)
					linkClass.Association = null;
				linkClass = value;
				if (value != null)
					value.Association = this;
			}
		}

		/// <summary>The code type the association was declared by, if any.</summary>
		public Type BoxedType
		{
			get { return boxedType; }
			set { boxedType = value; }
		}

		public bool Persistent
		{
			get { return string.Compare(this["persistence"], "transient", StringComparison.OrdinalIgnoreCase) != 0; }
		}
	}
}
