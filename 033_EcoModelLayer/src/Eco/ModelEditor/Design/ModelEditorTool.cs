/*
 * Adds a menu item to the IDE that opens a model editor window on the active project's model,
 * keeping at most one such window per project. IDERegister gives the menu two methods of one
 * static instance, so the click, popup and project-closed handlers all share its forms dictionary.
 * Popup enables the item only when the active project has a model with at least one package. A
 * click closes any earlier window for that project, opens a new one, and hooks the project's
 * Closed event so that ProjectClosed closes the window and drops its entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Eco.Ide;
using Eco.ModelLayer.Bds;
using Eco.ModelLayer.Design;
using Elrevia.Studio.ToolsAPI;

namespace Eco.ModelEditor.Design
{
	[ToolboxBitmap(typeof(ModelEditorTool))]
	public class ModelEditorTool
	{
		/// <summary>
		/// Holds one window per IDE project. A click replaces the project's entry, and
		/// ProjectClosed removes it.
		/// </summary>
		private Dictionary<IOTAProject, ModelEditorForm> forms =
			new Dictionary<IOTAProject, ModelEditorForm>();

		private static ModelEditorTool tool = new ModelEditorTool();
		// A static register method, and a normal instance method to handle event requests is needed
		public static void IDERegister()
		{
			IMenuService menu = EcoIdeIntegration.GetService(typeof(IMenuService)) as IMenuService;

			menu.AddMenuItem("mnuModelEditor", DesignStringRes.Menu_ModelEditor, 
				new EventHandler(tool.MenuItemClick), new EventHandler(tool.Popup), tool, 101);

		}
		private void MenuItemClick(object sender, EventArgs args)
		{
			IIdeService idesvc = EcoIdeIntegration.GetService(typeof(IIdeService)) as IIdeService;
			IIdeProject project = idesvc.GetActiveProject();
			IModelService mlsvc = EcoIdeIntegration.GetService(typeof(IModelService)) as IModelService;
			IModel model = mlsvc.GetModelForProject(project);
			// The dictionary key and the Closed subscription use this project object, while the
			// model comes from the project that IIdeService reports as active.
			IOTAProject ideProject = ElreviaIDE.ModuleServices.ActiveProject;

			ideProject.Closed += ProjectClosed; // To close the window when project is closed

			ModelEditorForm oldForm;
			if (forms.TryGetValue(ideProject, out oldForm))
				oldForm.Close();
			ModelEditorForm form = new ModelEditorForm(model.Space);
			// A second click closes the earlier form and stores the new one, which is closed along
			// with the project.
			forms[ideProject] = form;
			form.Show();
		}

		void ProjectClosed(object sender, EventArgs e)
		{
			IOTAProject project = sender as IOTAProject;
			if (forms.ContainsKey(project))
			{
				forms[project].Close();
				forms.Remove(project);
			}
		}
		private void Popup(object sender, EventArgs args)
		{
			IMenuItem item = sender as IMenuItem;
			IIdeService idesvc = EcoIdeIntegration.GetService(typeof(IIdeService)) as IIdeService;
			IModelService mlsvc = EcoIdeIntegration.GetService(typeof(IModelService)) as IModelService;
			IIdeProject project = idesvc.GetActiveProject();
			IModel model = mlsvc.GetModelForProject(project); 
			item.Enabled = (model != null && model.Space.AllPackages.Length > 0);
		}
	}
}
