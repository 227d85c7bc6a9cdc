/*
 * Registers the Visual Studio side with the ECO IDE integration: the IDE, feature, message and
 * model services, the licensing GUI and IDE kind, then a license check and an update check. The
 * flag is set only after the last step. Once a run succeeds, later calls return at once; if any
 * step throws, a later call repeats every step.
 */
using Eco.Design.WebUpdate;
using Eco.Handles.Design;
using Microsoft.VisualStudio.Shell.Interop;

namespace Eco.Ide.VS2005
{
    public static class Registration
    {
        private static bool m_ServicesRegistered = false;

        public static void IDERegister(EcoVsPackage package)
        {
            if (m_ServicesRegistered)
                return;

            EcoIdeIntegration.RegisterService(typeof(IIdeService), new IdeServiceImpl(package));
            EcoIdeIntegration.RegisterService(typeof(IFeatureService), new FeatureServiceImpl());
            EcoIdeIntegration.RegisterService(typeof(IMessageService), new MessageServiceImpl(package));

            Eco.Licensing.LicenseHandler.RegisterGUI(new Eco.Ide.Licensing.LicensingGUI());
            Eco.Licensing.LicenseHandler.RegisterIdeKind(new VsIdeKind());
            
            Eco.Licensing.LicenseHandler.CheckLicense();
            EcoIdeIntegration.RegisterService(typeof(Eco.ModelLayer.Bds.IModelService), new Eco.ModelLayer.Vs.ModelServiceImpl(package));

            UpdateManager.CheckForUpdates(false);
            m_ServicesRegistered = true;
        }

        /// <summary>
        /// Reports Visual Studio as the IDE kind to the license handler.
        /// </summary>
        private class VsIdeKind : Eco.Licensing.IIdeKind
        {
            public Eco.Licensing.IdeKind GetKind()
            {
                return Eco.Licensing.IdeKind.VsIde;
            }
        }
    }
}
