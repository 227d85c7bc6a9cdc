using System;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Interop;
using System.ComponentModel.Design;
using Eco.Licensing;

namespace Eco.Ide.Bds
{
  /// <summary>
  /// This class registers the product with the Ide.
  /// </summary>
  public sealed class Registration
  {
    private Registration()
    {
    }

    static EcoLogo24x24 ecoLogo = new EcoLogo24x24();

    /// <summary>
    /// Reports whether the running Ide is BDS or Arch.
    /// </summary>
    private class BdsIdeKind : IIdeKind
    {
      public IdeKind GetKind()
      {
        IInteropHostApplication host = InteropHostApplication.HostApplication;
        // Only the "EcoArch" feature is checked; any other host licence maps to NoLicense.
        if (host.LicenseServices.CheckFeature("EcoArch"))
          return IdeKind.BdsEcoIdeArch;
        else
          return IdeKind.NoLicense;
      }
    }

    /// <summary>
    /// This static method performs the IDERegistration of the Eco Ide plugin.
    /// It first creates an instance od IIdeKind that reports whether we are running BDS or Arch
    /// Then it adds this IIdeKind to the LicenseHandler class (Within Eco.Licensing) in order that 
    /// it is used when licenses for production code shall be given.
    /// Then it registers the Eco.Ide.IIdeService that provides general Ide services to the EcoIdeIntegration class.
    /// Final it updates the EcoWizardRegistration with all types of IWizard wizards it will ever need (not considering
    /// the users custom wizards, he must use the providers to add those - see for example EfwProvider).
    /// This static method performs the IDERegistration of the Eco Ide plugin.
    /// </summary>
    public static void IDERegister()
    {
      // Register the IdeKind to tell the EcoIdeIntegration what Ide this is for.
      LicenseHandler.RegisterIdeKind(new BdsIdeKind());

      // Register our IDE Services with the EcoIdeIntegration so that the Hybrid Core
      // base libraries can use them - See Hybrid.Core.IdeIntegration.EcoIdeIntegration for a complete list over the services
      IIdeService service = new IdeServiceImpl();
      // The same IIdeService instance is registered here and with the IDE below, so both
      // registries share one object.
      EcoIdeIntegration.RegisterService(typeof(IIdeService), service);
      EcoIdeIntegration.RegisterService(typeof(IDelphiSupportService), new DelphiServiceImpl());
      EcoIdeIntegration.RegisterService(typeof(IFeatureService), new FeatureServiceImpl());
      EcoIdeIntegration.RegisterService(typeof(IMessageService), new MessageServiceImpl());

      ElreviaIDE.AddService(typeof(IIdeService), service);

      // Register our wizards with the EcoWizardRegistration class
      EcoWizardRegistration.RegisterWizards();

      // The context controller is initialised here as well as from ContextAgent.InitializeIDE, so
      // Initialize may be called more than once.
      IDesignerEventService designereventservice = service.GetGlobalService(typeof(IDesignerEventService)) as IDesignerEventService;
      if (designereventservice != null)
        Eco.Handles.Design.ContextController.Instance.Initialize(designereventservice);
    }

    /// <summary>
    /// This static method performs the Postlicensecheck.
    /// First it gives information into LicenseHandler handles whether this is a Bds or an Arch ide.
    /// This tells the license handler what it products that should be shown in the splash screen.
    /// Then this method sets the icons shown in the about box and at the splash screen.
    /// This static method performs the Postlicensecheck.
    /// </summary>
    public static void PostLicenseCheck()
    {
      // Setting this tells the license handler what license this is for.
      // Eg if this is an Ide without any kind of license (IdeKind.NoLicense) then
      // no license will be engaged and if trial is active it will activate this trial
      BdsIdeKind ideKind = new BdsIdeKind();

      // For the splashscreen and about box, if the Architect we need to do some special stuff
      string archText = "";
      // The suffix appears only in the about-box text, not in the splash-screen entry.
      if (ideKind.GetKind() == IdeKind.BdsEcoIdeArch)
        archText = " (Arch)";

      string licenseName = BdsStringRes.ProductTitle;
      string licenseInfo = BdsStringRes.ProductDescription;
      
      // These literals overwrite the string resources read just above, so those resource values
      // are not used.
      licenseName = "Enterprise Core Objects for CodeGear RAD Studio";
      licenseInfo = "Enterprise Core Objects for CodeGear RAD Studio";

      (ElreviaIDE.GetService(typeof(IOTAAboutBoxService)) as IOTAAboutBoxService).AddPluginInfo(
        licenseName, String.Format(
        "{0}{1}{2}{3} {4}", licenseInfo,
        archText, Environment.NewLine, BdsStringRes.Version, "4.0.0.2200"),
        ecoLogo.HBitmap, !LicenseHandler.IsFullyLicensed, LicenseHandler.LicenseInfo, String.Empty);

      IOTASplashScreenService service = ElreviaIDE.SplashScreenService;
      // The unlicensed flag is the inverse of IsFullyLicensed, matching the about-box entry.
      service.AddPluginBitmap(licenseName, ecoLogo.HBitmap, !LicenseHandler.IsFullyLicensed,
        string.Format("{0} {1} {2}", BdsStringRes.Version, "4.0.0.2200", LicenseHandler.LicenseInfo), String.Empty);
    }
  }
}
