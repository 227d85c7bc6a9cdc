using Elrevia.Studio.ToolsAPI;

namespace Eco.Ide.Bds
{
	public class EcoWizardRegistration
	{
		/// <summary>
		/// Adds the seven wizards to the IDE wizard service, in this order, on every call.
		/// </summary>
		public static void RegisterWizards()
		{
			IOTAWizardService WizardService = ElreviaIDE.GetService(typeof(IOTAWizardService)) as IOTAWizardService;
			WizardService.AddWizard(new EcoVCLFormWizard());
			WizardService.AddWizard(new EcoEcoSpaceWizard());
			WizardService.AddWizard(new EcoWebFormWizard());
			WizardService.AddWizard(new EcoWebServiceWizard());
			WizardService.AddWizard(new EcoWebAutoFormWizard());
			WizardService.AddWizard(new EcoDelphiProjectWizard());
			WizardService.AddWizard(new EcoCSharpProjectWizard());
			}
	}
}
