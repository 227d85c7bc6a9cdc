using System;
using System.ComponentModel.Design;
using Eco.Ide;
using Eco.ModelLayer.Bds;

namespace Eco.Handles.Design
{
	/// <summary>
	/// Validates a project for the IDE's validate menus: its model, then the framework's components on
	/// each of its forms (by the validators of FormValidator.Registry). What is wrong goes to the
	/// framework's tab of the message view.
	/// </summary>
	internal sealed class FormValidationService : IFormValidationService
	{
		public void ValidateProject(IIdeProject project)
		{
			IModelService modelService = EcoIdeIntegration.GetService(typeof(IModelService)) as IModelService;
			if (modelService != null && project.ContainsEcopkgFile())
			{
				IModel model = modelService.GetModelForProject(project);
				// The model reports its own errors.
				if (model != null)
					model.Validate();
			}
			foreach (IIdeFile file in project.GetCodeFiles())
				if (file.IsDesignable)
					ValidateForm(file);
		}

		public void ValidateForm(IIdeFile file)
		{
			bool designerWasActive = file.DesignerActive;
			if (!designerWasActive && !file.ShowDesigner())
				return;
			IDesignerHost host = file.DesignerHost;
			if (host != null)
			{
				FormValidationReport report = FormValidator.Validate(host.Container.Components, host.RootComponentClassName);
				foreach (FormValidationItem item in report.Items)
					MessageHelper.AddMessage(string.Format("{0} {1}: {2}", item.Severity, ComponentName(item.Component), item.Message));
			}
			if (!designerWasActive)
				file.CloseDesigner();
		}

		private static string ComponentName(object component)
		{
			System.ComponentModel.IComponent c = component as System.ComponentModel.IComponent;
			return c != null && c.Site != null ? c.Site.Name : Convert.ToString(component);
		}
	}
}
