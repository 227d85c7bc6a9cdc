/*
 * Wraps a SCI method as a UML operation owned by an EcoClass. The constructor reads tagged values
 * and the stereotype from the method's custom attributes. SourceParent and Model both come from
 * the owner. Parameters and ReturnType read and write the SCI element's text directly.
 */
using Elrevia.SCI;
using System.CodeDom;

namespace Elrevia.Together.EcoSourceModel
{
	public class EcoOperation : EcoFeature
	{
		private EcoClass mFOwner;

		public EcoOperation(SciElement el, CodeMemberMethod method, EcoClass owner)
			: base(el)
		{
			mFOwner = owner;
			SciHelper.LoadMetadata(method.CustomAttributes, TaggedValues);
			InternalSetStereotype(SciHelper.GetAttributeValueString("stereotype", method.CustomAttributes, ""));
		}

		protected override string UmlElementType
		{
			get
			{
				return "Operation";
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

		public string Parameters
		{
			get
			{
				// Both accessors cast the SCI element to SciMethod, so the operation must wrap a
				// method.
				SciMethod method = (SciMethod)GetSciElement();
				return method.ParameterList.Text;
			}
			set
			{
				SciFunction function = (SciMethod)GetSciElement();
				function.ParameterList.Text=value;
				// Only this setter calls MaintainAutoCode; the ReturnType setter does not.
				MaintainAutoCode();
			}
		}

		public string ReturnType
		{
			get
			{
				SciFunction method = (SciMethod)GetSciElement();
				return method.ReturnType.GetText();
			}
			set
			{
				SciFunction method = (SciMethod)GetSciElement();
				method.ReturnType.SetText(value);
			}
		}

	}
}
