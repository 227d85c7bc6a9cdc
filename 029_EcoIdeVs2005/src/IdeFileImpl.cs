using System;
using System.ComponentModel.Design;
using EnvDTE;

namespace Eco.Ide.VS2005
{
    /// <summary>
    /// Wraps a DTE project item; most members throw NotImplementedException, so callers may use
    /// only Name, GetOwningProject and RootComponent.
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
                // Uses the file name at index 0, the first file of the item.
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
            // Always null; no root component is exposed.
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
        /// Public members below also throw, including subscribing to Closed.
        /// </summary>
        public IDomProvider GetCodeDomProvider()
        {
            throw new NotImplementedException();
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
