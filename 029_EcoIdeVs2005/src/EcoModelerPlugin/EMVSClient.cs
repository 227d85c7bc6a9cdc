#if VS2005
using System;
using EnvDTE;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Shell;
using System.Text;

namespace Eco.Ide.Vs2005.EcoModelerPlugin
{
    public class EMVSClient : EmVsExperts.IEMVSClient, EmVsExperts.IEMVSClientEx, IDisposable
    {
        private _DTE application;
        private EMVSEditorInterface editorInterface;

        public EMVSClient(_DTE application)
        {
            this.application = application;
            editorInterface = new EMVSEditorInterface(application);
        }

        public void Dispose()
        {
            if (editorInterface != null)
                editorInterface.Dispose();
            editorInterface = null;
            application = null;
        }

        ~EMVSClient()
        {
            Dispose();
        }

        #region IEMVSClient Members
        int EmVsExperts.IEMVSClient.GetMainWindowHandle()
        {
            return application == null ? 0 : application.MainWindow.HWnd.ToInt32();
        }

        void EmVsExperts.IEMVSClient.OpenModule(string fileName)
        {
            editorInterface.OpenModule(fileName);
        }

        void EmVsExperts.IEMVSClient.ReloadModule(string fileName)
        {
            editorInterface.ReloadModule(fileName);
        }

        void EmVsExperts.IEMVSClient.UpdateProjectFiles(string modelFileName, string fileList)
        {
            if (String.IsNullOrEmpty(fileList))
                return;

            IMessageService messages = EcoIdeIntegration.GetService(typeof(IMessageService)) as IMessageService;

            Project edProject = null;

            Projects cs = (Projects)application.GetObject("CSharpProjects");
            
            messages.AddMessage(String.Format("Update project containing model file \"{0}\"", modelFileName));
            foreach (Project project in cs)
                if (Eco.Ide.VS2005.ProjectFileFinder.ContainsFile(modelFileName, project))
                {
                    if (edProject == null)
                        edProject = project;
                    else
                    {
                        messages.AddErrorMessage(String.Format("Model file \"{0}\" found in more than one project", modelFileName));
                        return;
                    }
                }
            if (edProject != null)
            {
                // Copy files to project
                SolutionUtils.UpdateProjectFiles(edProject, fileList);
                messages.AddMessage(String.Format("Project \"{0}\" updated", edProject.Name));
            }
            else
                messages.AddErrorMessage(String.Format("Model file \"{0}\" not found in any project", modelFileName));

        }

        #endregion
        #region IEMVSClientEx Members

        public void GetModifiedBuffers(out string modifiedBuffers)
        {
            StringBuilder buffer = new StringBuilder();
            Documents docs = application.Documents;
            foreach (Document doc in docs)
            {
                if (!doc.Saved)
                {
                    buffer.Append(doc.FullName);
                    buffer.Append("\n");
                }
            }
            modifiedBuffers = buffer.ToString();
        }

        #endregion
    }
}
#endif
