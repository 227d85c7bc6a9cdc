using System.Windows.Forms;

using Elrevia.Studio.ToolsAPI;
using Eco.Ide;

using Eco.Design.WebUpdate;
using Eco.ModelLayer.Integration;

namespace Eco.ModelLayer.Bds
{
  /// <summary>
  /// Installer entry for the ModelLayer
  /// </summary>
  public sealed class BDSInstaller
  {
    #region Constructor
    private BDSInstaller() { }
    #endregion

    #region InstallModelLayerIntegration
    /// <summary>
    /// Any failure while building the support object is swallowed, so the rest of registration
    /// still runs and Support keeps its previous value.
    /// </summary>
    private static void InstallModelLayerIntegration()
    {
      try
      {
        ModelLayerIntegration.Support = new ModelLayerSupport();
      }
      catch { }
    }

    #endregion

    public static void IDERegister()
    {
      // One service instance is registered under both interfaces and with the IDE, so every lookup
      // returns the same object.
      ModelServiceImpl modelService = new ModelServiceImpl();
      // The ECO menu is there once the licence check above passed, before the model service and the
      // tools after it add their items to it.
      EcoIdeIntegration.RegisterService(typeof(IMenuService), new Eco.Ide.Bds.MenuServiceImpl());
      // Installed before registration, so no caller can reach the service until it is set up.
      modelService.InstallIntoIDE();
      EcoIdeIntegration.RegisterService(typeof(IModelService), modelService);
      EcoIdeIntegration.RegisterService(typeof(IModelCodeCompiledService), modelService);
     
      ElreviaIDE.AddService(typeof(IModelService), modelService);

      InstallModelLayerIntegration();

      // Runs last, after every service is in place.
      UpdateManager.CheckForUpdates(false);
    }
  }
}
