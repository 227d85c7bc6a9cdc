using System;
using Elrevia.Delphi;

namespace Eco.Internal
{
	/// <summary>An attribute of a model class: its type, length, null permission and initial value.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldMeta")]
	public class TMoldAttribute : TMoldMember
	{
		private string typeName = "";
		private bool allowNull;
		private int length = 255;
		private string initialValue = "";

		public TMoldAttribute(TMoldClass moldClass, string name)
			: base(moldClass, name)
		{
			if (moldClass != null)
				moldClass.Members.Add(this);
		}

		/// <summary>The type as the model names it; "" when the code type names it.</summary>
		public string TypeName
		{
			get { return typeName; }
			set { typeName = value ?? ""; }
		}

		/// <summary>The type's name in the type system: the model's name, else the code type's full name.</summary>
		public string EffectiveTypeName
		{
			get
			{
				if (typeName.Length > 0)
					return typeName;
				return BoxedType == null ? "" : BoxedType.FullName;
			}
		}

		public bool AllowNull
		{
			get { return allowNull; }
			set { allowNull = value; }
		}

		public int Length
		{
			get { return length; }
			set { length = value; }
		}

		public string InitialValue
		{
			get { return initialValue; }
			set { initialValue = value ?? ""; }
		}
	}
}
