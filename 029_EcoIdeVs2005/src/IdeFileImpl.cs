/*
 * Adapts a DTE project item to the IDE file abstraction. The file name comes from the item's first
 * file name. The owning project is a new IdeProjectImpl over the item's containing project.
 * GetCodeDomProvider maps the item through the solution to its project hierarchy and builds a
 * CodeDomProviderImpl from the item's own context. The package reference is passed on to every
 * object it creates, so they can reach package services.
 */
using System;
using System.ComponentModel.Design;
using EnvDTE;
using Microsoft.VisualStudio.Shell.Interop;

namespace Eco.Ide.VS2005
{
    /// <summary>
    /// Wraps a DTE project item; most members throw NotImplementedException, so callers may use
    /// only Name, GetOwningProject, RootComponent and GetCodeDomProvider.
    /// </summary>
    public class IdeFileImpl : IIdeFile
    {
        private ProjectItem m_ProjectItem;
        private EcoVsPackage m_Package;

        internal IdeFileImpl(ProjectItem module, EcoVsPackage package)
        {
            m_ProjectItem = module;
            m_Package = package;
        }

        private EnvDTE.Project GetProject()
        {
            return m_ProjectItem.ContainingProject;
        }

        private VSLangProj.VSProject GetVSProject()
        {
            return (VSLangProj.VSProject)GetProject().Object;
        }

        #region IIdeFile Members

        IIdeProject IIdeFile.GetOwningProject()
        {
            return new IdeProjectImpl(GetProject(), m_Package);
        }

        string IIdeFile.Name
        {
            get
            {
                return m_ProjectItem.get_FileNames(0);
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        void IIdeFile.Show(int offset)
        {
            throw new NotImplementedException();
        }

        public void Show()
        {
            throw new System.NotImplementedException();
        }

        bool IIdeFile.DesignerActive
        {
            get { throw new NotImplementedException(); }
        }

        IDesignerHost IIdeFile.DesignerHost
        {
            get { throw new NotImplementedException(); }
        }

        IIdeComponent IIdeFile.RootComponent
        {
            get 
            {
                return null;
            }
        }

        bool IIdeFile.ShowDesigner()
        {
            throw new NotImplementedException();
        }

        void IIdeFile.CloseDesigner()
        {
            throw new NotImplementedException();
        }

        bool IIdeFile.IsDesignable
        {
            get { throw new NotImplementedException(); }
        }

        #endregion

        #region IIdeFile Members


        /// <summary>
        /// The item's code DOM provider, from the item's context in its project's hierarchy; null for an
        /// item its project does not hold. Subscribing to Closed throws.
        /// </summary>
        public IDomProvider GetCodeDomProvider()
        {
            IVsHierarchy hierarchy;
            // The DTE unique name links the automation project to its IVsHierarchy in the
            // solution, and the cast to IVsProject below relies on that hierarchy being a project.
            m_Package.GetService<IVsSolution>().GetProjectOfUniqueName(GetProject().UniqueName, out hierarchy);
            IVsProject project = (IVsProject)hierarchy;
            int found;
            uint itemid;
            // found is zero when the document is not in this project, and itemid only means
            // something when found is nonzero. A one-element priority array is supplied because
            // the call writes the priority into it.
            project.IsDocumentInProject(m_ProjectItem.get_FileNames(0), out found, new VSDOCUMENTPRIORITY[1], out itemid);
            if (found == 0)
                return null;
            Microsoft.VisualStudio.OLE.Interop.IServiceProvider context;
            // The item context is a COM service provider. Wrapping it in the managed
            // ServiceProvider lets CodeDomProviderImpl look up the code DOM service for this one
            // item.
            project.GetItemContext(itemid, out context);
            return new CodeDomProviderImpl(new Microsoft.VisualStudio.Shell.ServiceProvider(context));
        }

        #endregion

        #region IIdeFile Members

        public event EventHandler Closed
        {
            add
            {
                throw new NotImplementedException();
            }
            remove
            {
                throw new NotImplementedException();
            }
        }

        #endregion
    }
}
