using System;

using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Ui;

namespace Elrevia.Together.EcoDiagram.Actions
{
	/// <summary>
	/// Action that creates new classes within a package.
	/// </summary>
	class CreateEcoClassAction : BaseCreateCodeElementAction
	{
		public CreateEcoClassAction(AbstractAction.ActionInitializer objInitializer, string sMetaclass)
			:
			base(objInitializer, sMetaclass)
		{
		}

		/// <summary>
		/// Overrides the base method: applicable on a package or class diagram whose subject
		/// lies in a package, or when the subject is a package itself.
		/// </summary>
		public override Boolean IsApplicable(IActionContext objContext)
		{
			// With a subject inside a package, the action applies only on package or class
			// diagrams.
			Element modelElement = objContext.Subject;
			if (modelElement != null)
			{
				Element parentElement = modelElement.getParent();
				if (parentElement != null)
				{
					String parentMetaClass = parentElement.getUniqueName().getMetaclass();
					if (parentMetaClass == "EcoPackage")
					{
						if (objContext.DiagramMetaclass == "Package Diagram" || objContext.DiagramMetaclass == "Class Diagram")
							return true;
					}
				}
			}
			// Otherwise, including a null subject or parent, it applies only when the subject is a
			// package.
			return objContext.SubjectMetaclass == "EcoPackage";
		}
	}
}
