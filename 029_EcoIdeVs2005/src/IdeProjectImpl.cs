/*
 * Adapts a DTE project to the IDE project abstraction and answers from the automation model: its
 * path, default namespace, file lookups, references and type resolution. New files are written to
 * disk first and then added to the project. Every file it returns is an IdeFileImpl sharing the
 * same package. Code files are gathered by a depth-first walk of nested project items. Type
 * resolution maps the DTE project to its solution hierarchy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Reflection;
using EnvDTE;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Design;
using Microsoft.VisualStudio.Shell.Interop;

namespace Eco.Ide.VS2005
{

    public sealed class IdeProjectImpl : IIdeProject
    {
        private readonly EnvDTE.Project m_Project;
        private readonly EcoVsPackage m_Package;

        internal EnvDTE.Project Project
        {
            get { return m_Project; }
        }

        private VSLangProj.VSProject GetVSProject()
        {
            return (VSLangProj.VSProject)m_Project.Object;
        }

        public IdeProjectImpl(EnvDTE.Project project, EcoVsPackage package)
        {
            m_Project = project;
            m_Package = package;
        }

        #region IIdeProject Members

        string IIdeProject.FileName
        {
            get { return m_Project.FullName; }
        }

        public string DefaultNamespace
        {
            get
            {
                return (string)m_Project.Properties.Item("DefaultNamespace").Value;
            }
        }

        public bool ContainsFile(string fileName)
        {
            // Matches against every file name of every item at any depth, using an exact,
            // case-sensitive comparison.
            return ProjectFileFinder.ContainsFile(fileName, m_Project);
        }

        public bool ContainsEcopkgFile()
        {
            throw new NotImplementedException("IdeProjectImpl.ContainsEcopkgFile");
        }

        public IIdeFile AddNewTextFile(string fileName, string fileContents)
        {
            // The file is written before AddFromFile, which needs it on disk. A StreamWriter
            // opened this way overwrites any existing file, and a relative fileName resolves
            // against the process's current directory.
            StreamWriter writer = new StreamWriter(fileName);
            writer.Write(fileContents);
            writer.Close();
            
            ProjectItem pItem = m_Project.ProjectItems.AddFromFile(fileName);
            return new IdeFileImpl(pItem, m_Package);
        }

        public IIdeFile AddNewSourceFile(string fileName, string fileContents)
        {
            // Source files get no extra handling, so they go the same way as text files.
            return AddNewTextFile(fileName, fileContents);
        }

        public void AddReferencedAssembly(string assemblyName)
        {
            GetVSProject().References.Add(assemblyName);
        }

        public bool CompileProject()
        {
            return false;
        }

        public ICollection GetReferredAssemblies()
        {
            VSLangProj.VSProject vsProject = GetVSProject();
            ArrayList al = new ArrayList();
            foreach (VSLangProj.Reference reference in vsProject.References)
            {
                // Only assembly-type references are read, so COM references are skipped.
                // GetAssemblyName reads just the manifest at reference.Path. A missing file is
                // reported to the ECO message pane and left out of the list rather than thrown.
                if (reference.Type == VSLangProj.prjReferenceType.prjReferenceTypeAssembly)
                {
                    try
                    {
                        al.Add(AssemblyName.GetAssemblyName(reference.Path));
                    }
                    catch (FileNotFoundException)
                    {
                        var m_OutputWindow = EcoIdeIntegration.GetService(typeof(IMessageService)) as IMessageService;
                        m_OutputWindow.AddMessage(
                            string.Format("Error: Assembly not found, has the project been compiled? {0}", reference.Path)
                        );
                    }
                }
            }

            return al;
        }

        /// <summary>
        /// The project's C# files, in its folders too.
        /// </summary>
        ICollection IIdeProject.GetCodeFiles()
        {
            ArrayList files = new ArrayList();
            AddCodeFiles(m_Project.ProjectItems, files);
            return files;
        }

        /// <summary>
        /// Recurses into each item's children, so files in folders and files nested under other
        /// items are found. The .cs ending on get_FileNames(1) is matched ignoring case, so X.CS
        /// counts too.
        /// </summary>
        private void AddCodeFiles(ProjectItems projectItems, ArrayList files)
        {
            if (projectItems == null)
                return;
            foreach (ProjectItem projectItem in projectItems)
            {
                if (projectItem.get_FileNames(1).EndsWith(".cs", StringComparison.OrdinalIgnoreCase))
                    files.Add(new IdeFileImpl(projectItem, m_Package));
                AddCodeFiles(projectItem.ProjectItems, files);
            }
        }

        public ITypeResolutionService GetTypeResolutionService()
        {
            // DynamicTypeService hands out a type resolution service per hierarchy, so the DTE
            // project is first mapped to its IVsHierarchy through the solution by unique name.
            DynamicTypeService typeService = m_Package.GetService<DynamicTypeService>();
            
            IVsSolution solution = m_Package.GetService<IVsSolution>();
            IVsHierarchy project;

            solution.GetProjectOfUniqueName(Project.UniqueName, out project);

            return typeService.GetTypeResolutionService(project);
        }

        public event RenamedEventHandler FileRenamed
        {
            add { throw new NotImplementedException(); }
            remove { throw new NotImplementedException(); }
        }

        public event NamedEventHandler FileRemoved
        {
            add { throw new NotImplementedException(); }
            remove { throw new NotImplementedException(); }
        }

        #endregion

        #region IIdeProject Members

        IList<Type> IIdeProject.GetFilteredTypes(ITypeFilter filter)
        {
            throw new NotImplementedException();
        }

        bool IIdeProject.IsEcoProject
        {
            get 
            { 
                throw new NotImplementedException();
            }
        }

        bool IIdeProject.IsWinformProject
        {
            get 
            {
                throw new NotImplementedException();
            }
        }

        #endregion
    }
}
