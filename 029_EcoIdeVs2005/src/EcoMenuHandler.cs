/*
 * Adds the package's commands to the Visual Studio command service. The About command opens a
 * modal about dialog. The other command asks the owning package to start the modeler integration,
 * and it is shown disabled once the package reports that integration created. Each CommandID pairs
 * the tools menu command set Guid with an id from PkgCmdIDs. InstallMenuItems needs the owner to
 * supply IMenuCommandService as an OleMenuCommandService; otherwise no command is added.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using EnvDTE80;

namespace Eco.Ide.VS2005
{
    internal class EcoMenuHandler : IDisposable
    {
        private readonly EcoVsPackage owner;

        internal EcoMenuHandler(EcoVsPackage owner)
        {
            this.owner = owner;
        }

        public void InstallMenuItems()
        {
            OleMenuCommandService menuCommandService = owner.GetService<IMenuCommandService>() as OleMenuCommandService;
            // GetService may return null or a menu service of another type, and the as cast maps
            // both to null, so nothing is registered.
            if (menuCommandService == null)
                return;

            InstallEcoAbout(menuCommandService);
            InstallLaunchEcoModelerIntegration(menuCommandService);
        }

        #region "About"

        void InstallEcoAbout(OleMenuCommandService menuCommandService)
        {
            var menuCommandID = new CommandID(Guids.ecoVsToolsMenuCmdSet, (int)PkgCmdIDs.cmdidAboutEco);

            EventHandler aboutHandler = (sender, e) => { new Eco.Handles.Design.AboutForm().ShowDialog(); };

            var menuItem = new OleMenuCommand(aboutHandler, menuCommandID);
            menuCommandService.AddCommand(menuItem);
        }

        #endregion

        #region Context Agent
        /// <summary>
        /// Initializes the context controller with the designer event service and refreshes it
        /// before the command is added. The command then finds or creates the first
        /// ContextAgentPane tool window and shows its frame.
        /// </summary>
        void InstallContextAgentMenuItem(OleMenuCommandService menuCommandService)
        {
            var designerEvents = owner.GetService<IDesignerEventService>();
            Handles.Design.ContextController.Instance.Initialize(designerEvents);
            Handles.Design.Registration.ContextAgentRegistration();
            Handles.Design.ContextController.Instance.Refresh();

            var menuCommandID = new CommandID(Guids.ecoVsToolsMenuCmdSet, (int)PkgCmdIDs.cmdidShowContextAgent);

            EventHandler aboutHandler = (sender, e) =>
            {
                // The true argument makes FindToolWindow create the pane with id 0 when none
                // exists yet.
                var pane = owner.FindToolWindow(typeof(ContextAgentPane), 0, true);

                if (pane == null)
                    throw new Exception("Can't find toolwindow for ContextAgent");

                var frame = pane.Frame as Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame;
                if (frame == null)
                    throw new Exception("Can't find WindowFrame for ContextAgent");

                ErrorHandler.ThrowOnFailure(frame.Show());
            };

            var menuItem = new OleMenuCommand(aboutHandler, menuCommandID);
            menuCommandService.AddCommand(menuItem);
        }
        #endregion


        #region "Launch Eco Modeler Integration"

        void InstallLaunchEcoModelerIntegration(OleMenuCommandService menuCommandService)
        {
            var menuCommandID = new CommandID(Guids.ecoVsToolsMenuCmdSet, (int)PkgCmdIDs.cmdStartEcoModelerIntegration);

            EventHandler launchEcomodeler = (sender, e) => { owner.EnsureEmExpert(); };

            var menuItem = new OleMenuCommand(launchEcomodeler, menuCommandID);
            // BeforeQueryStatus runs each time the shell asks for the command's state, so the
            // command becomes disabled as soon as EmExpertCreated turns true.
            menuItem.BeforeQueryStatus += new EventHandler(
                delegate(object sender, EventArgs e)
                {
                    OleMenuCommand command = sender as OleMenuCommand;
                    command.Enabled = !owner.EmExpertCreated;
                });

            menuCommandService.AddCommand(menuItem);
        }

        #endregion

        public void Dispose()
        {
        }
    }
}
