using System;
using System.Windows.Forms;
using Eco.Handles.Design;

namespace Eco.Ide.VS2005
{
    internal static class EcoAssemblyInitializer
    {
        private static bool m_IDERegisterExecuted = false;

        /// <summary>
        /// Runs the registration steps at most once per process, keyed on a static flag.
        /// </summary>
        internal static void EnsureIdeRegistered(EcoVsPackage package)
        {
            if (m_IDERegisterExecuted)
                return;

            try
            {
                Registration.IDERegister(package);

                Eco.Persistence.Design.Initialize.IDERegister();
                Eco.Persistence.Design.Registration.IDERegister();
                Persistence.Design.PMapperCreatorHandlerPMP.IDERegister();
                Persistence.Design.PMapperValidator.IDERegister();
                Persistence.Design.ConnectionsCreatorHandler.IDERegister();

#if NOT_IN_SOURCES // the web design assembly is not in the sources
                // Referenced only to force the web design assembly to load before its registration
                // runs.
                var dummy = typeof(Eco.Web.Design.EcoDataSourceDesigner);
#endif

                Eco.Handles.Design.Registration.IDERegister();
#if NOT_IN_SOURCES
                Web.Design.Registration.IDERegister();
#endif
            }
            catch (Exception ex)
            {
                // Load errors are shown to the user rather than thrown, so the package keeps
                // loading.
                MessageBox.Show(ex.ToString(), "Eco package load error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // Set in finally, so a failed registration is never retried.
                m_IDERegisterExecuted = true;
            }
        }
    }
}
