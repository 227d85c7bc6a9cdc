/*
 * Diagram-creation action that takes its target metaclass from the caller and reports it can
 * always be applied, whatever the context holds.
 */
using Elrevia.Together.DiagramBasics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;

namespace Elrevia.Together.EcoDiagram.Actions
{
	class BaseCreateEcoDiagramAction : BaseCreateDiagramAction
	{
		public BaseCreateEcoDiagramAction(AbstractAction.ActionInitializer initializer, string metaclassToCreate)
			: base(initializer, metaclassToCreate)
		{
		}

		public override bool CanApply(IActionContext objContext)
		{
			return true;
		}
	}
}
