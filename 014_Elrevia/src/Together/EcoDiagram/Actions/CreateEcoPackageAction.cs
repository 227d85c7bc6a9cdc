using System;

using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Ui;

namespace Elrevia.Together.EcoDiagram.Actions
{
	/// <summary>
	/// Action that creates new <see cref="Elrevia.Together.OpenAPI3.Model.Elements.Package"/>s within
	/// or outside a scope.
	/// </summary>
	class CreateEcoPackageAction : BaseCreateCodeElementAction
	{
		public CreateEcoPackageAction(AbstractAction.ActionInitializer objInitializer, string sMetaclass)
			:
			base(objInitializer, sMetaclass)
		{
		}

		/// <summary>
		/// Overrides the base method: applicable on a package or class diagram whose subject
		/// lies in a package or the project, or when the subject is the project itself.
		/// </summary>
		public override Boolean IsApplicable(IActionContext objContext)
		{
			// With a subject whose parent is a package or the project, the action applies only on
			// package or class diagrams.
			Element modelElement = objContext.Subject;
			if (modelElement != null)
			{
				Element parentElement = modelElement.getParent();
				if (parentElement != null)
				{
					String parentMetaClass = parentElement.getUniqueName().getMetaclass();
					if (parentMetaClass == "EcoPackage" || parentMetaClass == "Project")
					{
						if (objContext.DiagramMetaclass == "Package Diagram"
							|| objContext.DiagramMetaclass == "Class Diagram")
							return true;
					}
				}
			}
			// With no subject, no parent or another parent kind, it applies only when the subject
			// itself is the project.
			return objContext.SubjectMetaclass == "Project";
		}
	}
}
