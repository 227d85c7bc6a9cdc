/*
 * Implements the IDE service over the Visual Studio package. Configuration and template
 * directories come from EcoRegistry, and code DOM providers come from a given site. Files and
 * projects are wrapped as IdeFileImpl and IdeProjectImpl over DTE objects, taken either from a
 * site's ProjectItem service or from the DTE's active solution projects. Type filtering runs a
 * caller's filter over the types that a site's discovery service reports. The two events keep no
 * subscribers.
 */
using System;
using System.ComponentModel.Design;
using System.Collections;
using System.Windows.Forms;
using Eco.Handles.Design;
using EnvDTE;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using EnvDTE80;

namespace Eco.Ide.VS2005
{
    public class IdeServiceImpl : IIdeService
    {
        private EcoVsPackage m_Package;

        internal IdeServiceImpl(EcoVsPackage package)
        {
            m_Package = package;
        }

        #region IIdeService Members
        
        string IIdeService.GetEcoConfigDir()
        {
            // Both directories are built from the install directory read by EcoRegistry; without an
            // install the configuration is the one the program ships beside its assembly.
            if (EcoRegistry.EcoInstallDir == "")
                return System.IO.Path.GetDirectoryName(typeof(IdeServiceImpl).Assembly.Location);
            return EcoRegistry.EcoInstallDir + @"\Config";
        }

        string IIdeService.GetEcoTemplateDir()
        {
            // Appends the Templates\VS subfolder to the install directory, with no fallback of the
            // kind GetEcoConfigDir has.
            return EcoRegistry.EcoInstallDir + @"\Templates\VS";
        }       
        
        IDomProvider IIdeService.GetCodeDomProvider(IServiceProvider site)
        {
            return new CodeDomProviderImpl(site);
        }

        IIdeFile IIdeService.GetCurrentFile(IServiceProvider site)
        {
            var pItem = site.GetService(typeof(EnvDTE.ProjectItem)) as EnvDTE.ProjectItem;
            return new IdeFileImpl(pItem, m_Package);
        }

        IIdeProject IIdeService.GetActiveProject()
        {
            DTE2 dte2 = m_Package.GetService<EnvDTE._DTE>().DTE as DTE2;
            // ActiveSolutionProjects gives the projects selected in Solution Explorer as an object
            // array. Only the first is taken, so with several selected, one is returned.
            object[] objs = (object[])dte2.ActiveSolutionProjects;
            EnvDTE.Project eProject = (EnvDTE.Project)objs[0];
            return new IdeProjectImpl(eProject, m_Package);
        }

        IIdeProject IIdeService.GetOwningProject(IServiceProvider site)
        {
            var pItem = site.GetService(typeof(EnvDTE.ProjectItem)) as EnvDTE.ProjectItem;
            // The owning project is the DTE project that contains the site's project item.
            return new IdeProjectImpl(pItem.ContainingProject, m_Package);
        }

        IIdeProject IIdeService.GetCurrentProject()
        {
            MessageBox.Show("Not implemented: GetCurrentProject");
            return null;
        }

        ICollection IIdeService.GetFilteredTypes(IServiceProvider context, ITypeFilter filter)
        {
            ITypeDiscoveryService discoServ = context.GetService(typeof(ITypeDiscoveryService)) as ITypeDiscoveryService;

            ArrayList l_Types = new ArrayList();
            // A context without a discovery service yields an empty list, not null.
            if (discoServ == null)
                return l_Types;

            // Passing object as the base type and false for excludeGlobalTypes asks for every type
            // the service knows, including global assembly cache types. The filter picks which
            // ones to keep, in discovery order.
            foreach (Type type in discoServ.GetTypes(typeof(object), false))
            {
                if (filter.Accept(type))
                    l_Types.Add(type);
            }

            return l_Types;
        }

        IIdeFile IIdeService.OpenFile(string fileName)
        {
            MessageBox.Show("OpenFile: " + fileName);
            return null;
        }

        string IIdeService.ClrName(string className)
        {
            return className;
        }

        #endregion

        #region IIdeHandle Members

        object IIdeService.GetGlobalService(Type t)
        {
            return Package.GetGlobalService(t);
        }

        string IIdeService.Ide
        {
            get { return "VisualStudio"; }
        }

        bool IIdeService.CodeDomSupportsAttributes
        {
            get { return false; }
        }

        event PostCompileEventHandler IIdeService.PostCompile
        {
            // Adding or removing handlers does nothing, so subscribers are never called.
            add { }
            remove { }
        }

        event EventHandler IIdeService.ProjectClosed
        {
            add { }
            remove { }
        }

        #endregion
    }
}
