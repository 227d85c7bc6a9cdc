/*
 * Opens the source code behind a diagram element in the IDE editor. The selected element,
 * unwrapped from a Reference if needed, is mapped to an ECO code element and then to its SCI
 * element. That element's containing file is opened and scrolled to where the element starts.
 * Apply re-checks IsApplicable first, and any lookup that yields null or an empty file name ends
 * the action early.
 */
using Elrevia.Studio.ToolsAPI;

using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.ActivityServices;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.UI;
using Elrevia.Together.OpenAPI3.UI.Controls;
using Elrevia.Together.OpenAPI3.UI.Tabs;

using Elrevia.Together.EcoSourceModel;
using Elrevia.Together.EcoPerformers;
using Elrevia.Together.DiagramBasics.Actions;
using Elrevia.Together.OpenAPI3.Utils;
using Elrevia.Together.EcoPerformers.Basics;
using Elrevia.SCI;

namespace Elrevia.Together.EcoDiagram.Actions
{
	class OpenSourceAction : BaseDiagramAction
	{
		public OpenSourceAction(AbstractAction.ActionInitializer objInitializer) : base(objInitializer)
		{
		}
		
		#region AbstractAction

		public override bool CanApply(IActionContext objContext)
		{
			return IsApplicable(objContext);
		}

		public override bool Apply(IActionContext objContext)
		{
			bool result = false;
			if (CanApply(objContext))
			{
				Element element = objContext.Subject;
				if (element != null)
				{
					if (element is Reference)
					{
						// A Reference is replaced by the entity it points to, because that entity
						// is what FindCodeElement is given.
						element = (element as Reference).getEntity();
					}
					object codeElement = EcoUtil.FindCodeElement(element);
					if (codeElement == null)
						return false;
					// This cast throws InvalidCastException if FindCodeElement returns a non-null
					// object that is not an EcoElement.
					EcoSourceModel.EcoElement ecoelem = (EcoSourceModel.EcoElement)codeElement;
					SciElement si = ecoelem.GetSciElement();
					if (si == null)
						return false;
					SciFile file = si.ContainingFile;
					if (file == null || file.QualifiedName == "" ) 
						return false;
					int offs = si.Positions.StartOffset;
					IOTAModuleServices mService = ElreviaIDE.GetService(typeof(IOTAModuleServices)) as IOTAModuleServices;
					IOTAModule module = mService.OpenModule(file.QualifiedName);
					if ( module == null)  
						return false;
					module.ShowFileName(file.QualifiedName);
					// The editor scrolls to the offset only when the module exposes
					// IOTADotNetModule; otherwise the file is shown without moving the caret.
					IOTADotNetModule dotNetModule = module.GetService(typeof(IOTADotNetModule)) as IOTADotNetModule;
					if ( dotNetModule != null)
					{				
						dotNetModule.ShowCodeOffset(offs);
					}
				}
			}
			return result;
		}

		#endregion AbstractAction

	}
}
