using Elrevia.SCI;
using Elrevia.Together.ModelPerformers.Basics;
using System.CodeDom;

namespace Elrevia.Together.EcoSourceModel
{
	/// <summary>
	/// Attribute read from a CodeDom property marked UmlElement; its type is the property's type,
	/// its tagged values, stereotype and initial value come from the property's custom attributes.
	/// </summary>
	public class EcoAttribute : EcoStructuralFeature
	{
		private EcoClass mFOwner;
		private string mInitialValue;

		public EcoAttribute(SciElement el, CodeMemberProperty property, EcoClass owner)
			: base(el)
		{
			mFOwner = owner;
			SciHelper.GetTaggedValues(property.CustomAttributes, TaggedValues);
			// Missing stereotype and initialValue attributes yield the empty string.
			InternalSetStereotype(SciHelper.GetCustomAttributeString("stereotype", property.CustomAttributes, ""));
			mInitialValue = SciHelper.GetCustomAttributeString("initialValue", property.CustomAttributes, "");
		}

		protected override string UmlElementType
		{
			get
			{
				return "Attribute";
			}
		}

		public EcoClass Owner
		{
			get
			{
				return mFOwner;
			}
		}

		public override EcoElement SourceParent
		{
			get
			{
				return Owner;
			}
		}

		public override EcoModel Model
		{
			get
			{
				return Owner.Model;
			}
		}

		/// <summary>
		/// The type as written in the source; setting it refreshes the owner's generated code,
		/// whose member accessors cast to the type.
		/// </summary>
		public string Type
		{
			get
			{
				SciMember member = (SciMember)GetSciElement();
				return member.Type == null ? "" : member.Type.GetText();
			}
			set
			{
				SciMember member = (SciMember)GetSciElement();
				member.Type.SetText(value);
				Owner.MaintainAutoCode();
			}
		}

		/// <summary>
		/// The CLR name of the type ("int" gives "System.Int32"), as the generated code writes it.
		/// </summary>
		public string ClrType
		{
			get
			{
				return SciUtils.GetClsTypeCaseInsensitive(Type);
			}
		}

		/// <summary>
		/// Kept as the "initialValue" meta attribute; an empty value removes it.
		/// </summary>
		public string InitialValue
		{
			get
			{
				return mInitialValue;
			}
			set
			{
				mInitialValue = value == null ? "" : value;
				if (mInitialValue == "")
					RemoveCustomAttribute("initialValue");
				else
					AddCustomAttribute("initialValue", mInitialValue);
			}
		}

		/// <summary>
		/// A derived attribute has no setter.
		/// </summary>
		public override bool IsSettable
		{
			get
			{
				return !TaggedValues.GetTaggedValueBool("derived");
			}
		}

		/// <summary>
		/// Writes the user-visible accessors of an attribute: the getter returns the generated
		/// "_name" member and the setter assigns it; a derived or read-only attribute gets no
		/// setter. Delphi sources also get the interface-section comment.
		/// </summary>
		internal static void CreateAccessor(CodeMemberProperty property, string name, bool derived, bool readOnly, string language)
		{
			CodePropertyReferenceExpression reference = new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "_" + name);
			property.GetStatements.Add(new CodeCommentStatement(EcoSourceModelResources.GetString("sUserCodeHere")));
			if (language == "delphi")
				property.GetStatements.Add(new CodeCommentStatement(EcoSourceModelResources.GetString("sInterfaceSectionProperty")));
			property.GetStatements.Add(new CodeMethodReturnStatement(reference));
			property.HasGet = true;
			if (!derived && !readOnly)
			{
				property.SetStatements.Add(new CodeAssignStatement(reference, new CodePropertySetValueReferenceExpression()));
				property.HasSet = true;
			}
		}
	}
}
