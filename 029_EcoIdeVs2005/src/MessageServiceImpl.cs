/*
 * Writes ECO messages to a dedicated Output window pane, keyed by Guids.ecoTab and created on
 * first use, and also sends errors to the Error List. AddMessage brings up the Output window,
 * writes a line to the pane and activates it. AddErrorMessage adds an error task through a new
 * ErrorListProvider over the package, then goes through AddMessage. Clearing keeps the pane, while
 * closing clears, hides and deletes it.
 */
using System;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;


namespace Eco.Ide.VS2005
{
    public sealed class MessageServiceImpl : IMessageService
    {
        const string EcoTabHeader = "ECO";
        private Package package;

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageServiceImpl"/> class.
        /// </summary>
        /// <param name="package">The package.</param>
        public MessageServiceImpl(Package package)
        {
            this.package = package;
        }

        IVsOutputWindowPane GetEcoPane()
        {
            IVsOutputWindowPane pane;
            
            IVsOutputWindow m_OutputWindow = Package.GetGlobalService(typeof(SVsOutputWindow)) as IVsOutputWindow;
            
            m_OutputWindow.GetPane(ref Guids.ecoTab, out pane);

            // GetPane leaves pane null when no pane exists yet. The pane is then created initially
            // visible and cleared with the solution (the two 1 flags), and fetched again.
            if (pane == null)
            {
                m_OutputWindow.CreatePane(ref Guids.ecoTab, EcoTabHeader, 1, 1);
                m_OutputWindow.GetPane(ref Guids.ecoTab, out pane);
            }
            return pane;
        }

        void EnsureOutputWindow()
        {
            // Take the Output Window

            IVsUIShell uiShell = Package.GetGlobalService(typeof(SVsUIShell)) as IVsUIShell;
            Guid outputPaneGuid = new Guid("{34E76E81-EE4A-11D0-AE2E-00A0C90FFFC3}");

            IVsWindowFrame windowFrame;

            // FTW_fFindFirst only finds an existing frame and creates none, so a null frame simply
            // returns without showing anything.
            ErrorHandler.ThrowOnFailure(
                uiShell.FindToolWindow((uint)__VSFINDTOOLWIN.FTW_fFindFirst, ref outputPaneGuid,
                out windowFrame));

            if (windowFrame == null)
                return;

            ErrorHandler.ThrowOnFailure(
                windowFrame.Show());
        }

        #region IMessageService Members

        public void AddErrorMessage(string message)
        {
            IServiceProvider site = package as IServiceProvider;
            if (site != null)
            {
                // Each call makes a new ErrorListProvider, so each error task belongs to its own
                // provider.
                ErrorListProvider el = new ErrorListProvider(site);
                ErrorTask task = new ErrorTask();
                task.Text = message;
                task.ErrorCategory = TaskErrorCategory.Error;
                el.Tasks.Add(task);
                el.BringToFront();
                el.Show();
            }

            AddMessage(message);
        }

        public void AddMessage(string message)
        {
            EnsureOutputWindow();
            
            IVsOutputWindowPane pane = GetEcoPane();
            // OutputStringThreadSafe allows the call off the UI thread, and the CRLF puts each
            // message on its own line.
            pane.OutputStringThreadSafe(message + "\r\n");
            pane.Activate();
        }

        public void ClearEcoTab()
        {
            IVsOutputWindowPane pane = GetEcoPane();
            pane.Clear();
        }

        public void CloseEcoTab()
        {
            IVsOutputWindowPane pane;
            
            IVsOutputWindow m_OutputWindow = Package.GetGlobalService(typeof(SVsOutputWindow)) as IVsOutputWindow;
            m_OutputWindow.GetPane(ref Guids.ecoTab, out pane);
            if (pane != null)
            {
                pane.Clear();
                pane.Hide();
                m_OutputWindow.DeletePane(ref Guids.ecoTab);
            }
        }
        #endregion
    }
}
