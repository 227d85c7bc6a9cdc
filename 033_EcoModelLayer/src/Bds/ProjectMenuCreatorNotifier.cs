/*
 * Adds a checkable "ECO Generated Code" item to the project manager's context menu for .cs and
 * .pas files. The constructor registers the notifier and keeps its index, which Destroyed passes
 * back to unregister it. AddMenu shows the selected module's current GetContainsEcoCode state as
 * the check mark. Executing the item flips that flag through SetContainsEcoCode. Projects without
 * a model get no item.
 */
using System;
using System.Windows.Forms;
using Elrevia.Studio.ToolsAPI;
using Eco.Ide;
using Eco.Ide.Bds;
using Eco.ModelLayer;

namespace Eco.ModelLayer.Bds
{
	class ProjectMenuCreatorNotifier : IOTAProjectMenuCreatorNotifier
	{
		/// <summary>
		/// Registration index returned by AddMenuCreatorNotifier; it is the only handle Destroyed
		/// has for unregistering.
		/// </summary>
		int m_index;
		IModelService modelService;

		internal ProjectMenuCreatorNotifier(IModelService ms)
		{
			// Save the model service instance
			modelService = ms;

			// Get the project manager menu services and register a menu creator notifier.
			IOTAProjectManagerMenuServices projectManagerMenuServices = (IOTAProjectManagerMenuServices)Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof (IOTAProjectManagerMenuServices));
			m_index = projectManagerMenuServices.AddMenuCreatorNotifier(this);
		}

		// IOTAProjectMenuCreatorNotifier methods. 
		IOTAMenuItem IOTAProjectMenuCreatorNotifier.AddMenu(string Ident)
		{
			// Check what model that is connected to the project
			IOTAProjectManager projectManager = (IOTAProjectManager) Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof (IOTAProjectManager));
			IOTAProject project = projectManager.CurrentSelectionProject;
			
			IModel model = modelService.GetModelForProject(new IdeProjectImpl(project));
			// Returning null adds no item, which happens for projects whose personality
			// GetModelImpl does not support.
			if (model == null)
				return null;

			IOTAProjectManagerMenuServices projectManagerMenuServices = (IOTAProjectManagerMenuServices)Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof (IOTAProjectManagerMenuServices));
			IOTAMenuItem menu = projectManagerMenuServices.CreateMenuItem("EcoGeneratedCode", "ECO Generated Code");

			//Find the selected module
			IOTAModule selectedModule = null;
			// Module file names are compared to the selection with an exact, case-sensitive string
			// match; if several matched, the last one opened wins.
			for (int i=0; i < project.ModuleCount; i++)
				if (project.GetModuleFileName(i) == projectManager.CurrentSelectionIdent)
					selectedModule = project.GetModuleInfo(i).OpenModule();
			
			// When no module matches, the check mark is left as CreateMenuItem set it.
			if (selectedModule != null)
				menu.Checked = model.GetContainsEcoCode(new IdeFileImpl(selectedModule));

			menu.Executed += new EventHandler(MenuItemExecuted);
			return menu;
		}

		// IOTAProjectMenuCreatorNotifier methods continued...   
		bool IOTAProjectMenuCreatorNotifier.CanHandle(string Ident)
		{
			// Case-sensitive suffix test, so an ident ending in ".CS" is not handled.
			return Ident.EndsWith(".cs") || Ident.EndsWith(".pas");
		}
		void IOTAProjectMenuCreatorNotifier.Destroyed()  
		{ 
			// This is a good time to remove the IOTAProjectMenuCreatorNotifier from 
			// the IOTAProjectManagerMenuServices's list of notifiers again. 
			IOTAProjectManagerMenuServices projectManagerMenuServices = (IOTAProjectManagerMenuServices)Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof (IOTAProjectManagerMenuServices));
			projectManagerMenuServices.RemoveMenuCreatorNotifier( m_index );
		}

		#region Menu Handlers
		private void MenuItemExecuted(object sender, EventArgs args)
		{
			IOTAProjectManager projectManager = (IOTAProjectManager) Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof (IOTAProjectManager));
			IOTAProject project = projectManager.CurrentSelectionProject;
			
			// Find model
			IModel model = modelService.GetModelForProject(new IdeProjectImpl(project));

			//Find the selected module
			IOTAModule selectedModule = null;
			// Selection is re-read at click time rather than reusing the module found in AddMenu.
			for (int i=0; i < project.ModuleCount; i++)
				if (project.GetModuleFileName(i) == projectManager.CurrentSelectionIdent)
					selectedModule = project.GetModuleInfo(i).OpenModule();
			
			// Toggles the flag by writing back its negation; for example, a file currently marked
			// true becomes false.
			if (selectedModule != null)
				model.SetContainsEcoCode(new IdeFileImpl(selectedModule), !model.GetContainsEcoCode(new IdeFileImpl(selectedModule)));

		}
		#endregion

	}
}
