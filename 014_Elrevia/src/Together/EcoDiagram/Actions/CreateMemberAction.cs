/*
 * Adds a new member of the configured metaclass to the container of the selected element, so the
 * new member sits beside the subject rather than inside it. CanApply needs standard applicability,
 * a subject not marked ReadOnly, and a parent that ModelActionHelper allows to hold the metaclass.
 * Apply checks CanApply again, sets the context template's visibility to public, and hands the
 * parent to CreateNode.
 */
using System;

using Elrevia.Together.DiagramBasics.Actions;
using Elrevia.Together.EcoDiagram.Util;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.SCI;

namespace Elrevia.Together.EcoDiagram.Actions
{
	public class CreateMemberAction : BaseCreateNodeAction
	{
		public CreateMemberAction(AbstractAction.ActionInitializer objInitializer, string sMetaclassToCreate)
			: base(objInitializer, sMetaclassToCreate)
		{
		}

		#region AbstractAction overridings

		public override bool CanApply(IActionContext objContext)
		{
			//Get real subject from action context
			bool canApply = false;

			if (StandardIsApplicable(objContext))
			{
				Entity realSubject = GetRealSubject(objContext);

				if (realSubject != null && !bool.TrueString.Equals(realSubject.getPropertyValue("ReadOnly")))
				{
					// The check runs against the subject's parent because that is where Apply
					// creates the member; a subject with no parent cannot apply.
					Entity parent = realSubject.getParent();

					if (parent != null)
					{
						canApply = ModelActionHelper.CanCreate(parent, ElementMetaclass);
					}
				}
			}
			return canApply;
		}

		public override bool Apply(IActionContext objContext)
		{
			bool applied = false;

			if (CanApply(objContext))
			{
				Entity template = GetTemplate(objContext);
				// Visibility is set on the template before CreateNode runs.
				template.setPropertyValue("Visibility", "public");

				//Get real subject from action context
				Entity realSubject = GetRealSubject(objContext);

				if (realSubject != null)
				{
					Entity parent = realSubject.getParent();
					if (parent != null)
					{
						// The result of CreateNode is returned directly, so a failed creation
						// reports false.
						applied = CreateNode(parent, objContext);
					}
				}
			}
			return applied;
		}

		#endregion

	}
}
