/*
 * Creates projects and files in the open Visual Studio solution from templates and manages
 * references between them. Each file is first expanded by TemplateExpander into a temporary file,
 * merging the shared settings dictionary with per-call variables, and is then copied into the
 * target ProjectItems. Several helpers temporarily add keys such as safeitemname, ProjectName or
 * rootnamespace to the caller's variables dictionary and remove them afterwards. References, build
 * dependencies and startup projects go through the DTE2 automation object. The Solution Explorer
 * tree is collapsed through the shell's hierarchy services. Dispose releases only the template
 * expander.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using System.Reflection;
using System.Collections;

using EcoDotNetMinVersion = System.Version;
using System.Runtime.InteropServices;

namespace Eco.VsWizards
{
  public class SolutionHandler : IDisposable
  {
    /// <summary>
    /// Passed unchanged to every template expansion, alongside the variables of each call.
    /// </summary>
    protected Dictionary<string, string> settings;

    private readonly string languageExtension;
    public string LanguageExtension
    {
      get
      {
        return this.languageExtension;
      }
    }
    public string CodeFileName(string fileName)
    {
      // For example, "Form1" with extension "cs" gives "Form1.cs".
      return fileName + "." + this.LanguageExtension;
    }

    protected string ProjectFileName(string baseName)
    {
      // For example, "App" with extension "cs" gives "App.csproj".
      return baseName + "." + this.LanguageExtension + "proj";
    }

    private readonly DTE2 dte2;
    private readonly TemplateExpander templateExpander;
    private readonly string templateFilePath;

    public SolutionHandler(
      DTE2 dte2,
      string languageExtension,
      string templateFilePath,
      Dictionary<string, string> settings)
    {
      this.dte2 = dte2;
      this.languageExtension = languageExtension;
      this.templateFilePath = templateFilePath;
      // The expander reads templates from the same folder that CopyFile uses for plain copies.
      this.templateExpander = new TemplateExpander(templateFilePath);
      this.settings = settings;
    }

    /// <summary>
    /// Adds a reference in the specified project to the specified project, and 
    /// updates the solution build dependency.
    /// </summary>
    /// <param name="project"></param>
    /// <param name="referencedProj">The project to be referenced.</param>
    public void AddReference(EnvDTE.Project project, EnvDTE.Project referencedProj)
    {
      // A null target or a reference to itself is ignored. Otherwise the build order entry is
      // added first, then the project reference.
      if ((referencedProj != null) && (project != referencedProj))
      {
        BuildDependency dep = dte2.Solution.SolutionBuild.BuildDependencies.Item(project.UniqueName);
        dep.AddProject(referencedProj.UniqueName);

        {
#pragma warning disable 618
          ((VSLangProj.VSProject)project.Object).References.AddProject(referencedProj);
#pragma warning restore 618
        }
      }
    }

    public void SetStartupProjects(IList<EnvDTE.Project> projects)
    {
      // StartupProjects takes an object array of project names, so each FullName is copied into
      // one. An empty list gives an empty array.
      object[] startupProjects = new object[projects.Count];
      for (int i = 0; i < projects.Count; i++)
        startupProjects[i] = projects[i].FullName;
      SolutionBuild sb = dte2.Solution.SolutionBuild;
      sb.StartupProjects = startupProjects;
    }

    public void AddEcoAssemblyReference(Project project, string ecoAssemblyName, bool setCopyLocal)
    {
      AddReference(project, ecoAssemblyName, setCopyLocal);
    }
    public void AddReference(Project project, string referencedAssemblyName, bool setCopyLocal)
    {
      VSLangProj.VSProject vsprj = (VSLangProj.VSProject)project.Object;
      VSLangProj.Reference r = vsprj.References.Add(referencedAssemblyName);
      // CopyLocal is set only when the caller asks for it and References.Add returned a reference.
      if (setCopyLocal && (r != null))
        r.CopyLocal = true;
    }

    public ProjectItem CreateModuleFromTemplate(ProjectItems pi, string templateName, string fileName, Dictionary<string, string> variables)
    {
      // The expanded temporary file is copied into the project, so the project holds its own copy
      // rather than the temporary path.
      string newFile = templateExpander.ExpandToTempFile(templateName, fileName, settings, variables);
      return pi.AddFromFileCopy(newFile);
    }
    public void CreateModuleFromZipTemplate(ProjectItems pi, string templateName, string fileName, Dictionary<string, string> variables)
    {
      string newFile = templateExpander.ExpandZipToTempFile(templateName, fileName, settings, variables);
      pi.AddFromFileCopy(newFile);
    }
    public void ExpandFileFromTemplate(string templateName, string targetFilePath, Dictionary<string, string> variables)
    {
      templateExpander.ExpandToTempFile(templateName, targetFilePath, settings, variables);
    }
    public void ExpandZipFileFromTemplate(string templateName, string targetFilePath, Dictionary<string, string> variables)
    {
      templateExpander.ExpandZipToTempFile(templateName, targetFilePath, settings, variables);
    }

    public void CreateCodeModuleFromTemplate(ProjectItems pi, string baseTemplateName, string className, bool addDesigner, Dictionary<string, string> variables)
    {
      // Templates see the class name as safeitemname. For base "Form" and class "MainForm" in C#,
      // this creates MainForm.cs and, optionally, MainForm.Designer.cs. The key is removed
      // afterwards, so any earlier value the caller had under it is lost.
      variables["safeitemname"] = className;
      this.CreateModuleFromTemplate(pi, this.CodeFileName(baseTemplateName), this.CodeFileName(className), variables);

      if (addDesigner)
        this.CreateModuleFromTemplate(pi, this.CodeFileName(baseTemplateName + ".Designer"), this.CodeFileName(className + ".Designer"), variables);
      variables.Remove("safeitemname");

    }
    public void CopyFile(ProjectItems pi, string sourceFileName)
    {
      pi.AddFromFileCopy(this.templateFilePath + "\\" + sourceFileName);
    }

    public void CreateAspAndCodebehindFromTemplate(ProjectItems pi, string baseTemplateName, string baseFileName, Dictionary<string, string> variables)
    {
      this.CreateModuleFromTemplate(pi, baseTemplateName, baseFileName, variables);
      // Creates the page file, then its code-behind: base "Page.aspx" with file "Default.aspx"
      // gives Default.aspx and Default.aspx.cs.
      this.CreateModuleFromTemplate(pi, CodeFileName(baseTemplateName), CodeFileName(baseFileName), variables);
    }

    public void CreateAspModuleFromTemplate(ProjectItems pi, string baseTemplateName,
      string className, bool addDesigner, string suffix, Dictionary<string, string> variables)
    {
      variables["safeitemname"] = className;
      // With base "WebForm", class "Start" and suffix ".aspx", this creates Start.aspx, then
      // Start.aspx.cs, and optionally Start.aspx.designer.cs.
      this.CreateModuleFromTemplate(pi, baseTemplateName + suffix, className + suffix, variables);
      this.CreateModuleFromTemplate(pi, this.CodeFileName(baseTemplateName + suffix), this.CodeFileName(className + suffix), variables);
      if (addDesigner)
        this.CreateModuleFromTemplate(pi, this.CodeFileName(baseTemplateName + suffix + ".designer"), this.CodeFileName(className + suffix + ".designer"), variables);
      variables.Remove("safeitemname");
    }

    public Project CreateProject(string templateName, string projectName, string nameSpace, string targetDir, Dictionary<string, string> variables)
    {
      variables["ProjectName"] = projectName;
      variables["rootnamespace"] = nameSpace;
      // Expands the project file under the new project name. AddFromTemplate with false adds the
      // project to the current solution instead of replacing it.
      string newFile = templateExpander.ExpandToTempFile(ProjectFileName(templateName), ProjectFileName(projectName), settings, variables);
      Project p = dte2.Solution.AddFromTemplate(newFile, targetDir, projectName, false);
      // The two project keys are removed before the licenses.licx expansion, so that template sees
      // only the caller's remaining variables.
      variables.Remove("ProjectName");
      variables.Remove("rootnamespace");

      // add licenses.licx file
      this.CreateModuleFromTemplate(p.ProjectItems, "licenses.licx", "licenses.licx", variables);
      return p;
    }

    public void CollapseSolutionExplorer()
    {
      Microsoft.VisualStudio.Shell.ServiceProvider serviceProvider = new Microsoft.VisualStudio.Shell.ServiceProvider(dte2.DTE as Microsoft.VisualStudio.OLE.Interop.IServiceProvider);
      Microsoft.VisualStudio.Shell.Interop.IVsSolution solution = serviceProvider.GetService(typeof(Microsoft.VisualStudio.Shell.Interop.SVsSolution)) as Microsoft.VisualStudio.Shell.Interop.IVsSolution;
      
      // Every item the traversal visits is passed to CollapseConditional.
      SolutionTraverser.TraverseAllSolutionItemsFlat(solution, 5, false, CollapseConditional);
    }

    /// <summary>
    /// SolutionTraverser process delegate applied to each item in the solution explorer.
    /// </summary>
    void CollapseConditional(Microsoft.VisualStudio.Shell.Interop.IVsHierarchy hierarchy, uint itemid, int recursionLevel)
    {
      // A new service provider is created for each visited item, and the hierarchy window is
      // looked up by the fixed GUID each time.
      Microsoft.VisualStudio.Shell.ServiceProvider serviceProvider = new Microsoft.VisualStudio.Shell.ServiceProvider(dte2.DTE as Microsoft.VisualStudio.OLE.Interop.IServiceProvider);
      Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchyWindow hierwindow =
          Microsoft.VisualStudio.Shell.VsShellUtilities.GetUIHierarchyWindow(serviceProvider, new Guid("{3AE79031-E1BC-11D0-8F78-00A0C9110057}"));

      object propertyObj;
      int propOpResult;
      string indent = "";
      // Recursive indents
      for (int i = 0; i < recursionLevel; i++) indent += "\t";

      // Get Hierarchy's name
      propOpResult = hierarchy.GetProperty(itemid, (int)Microsoft.VisualStudio.Shell.Interop.__VSHPROPID.VSHPROPID_Name, out propertyObj);
      indent += (string)propertyObj;
      // EXPF_CollapseFolder is passed, so each item is explicitly collapsed.
      Microsoft.VisualStudio.Shell.Interop.EXPANDFLAGS flags = Microsoft.VisualStudio.Shell.Interop.EXPANDFLAGS.EXPF_CollapseFolder;
      // Collapses the item in the hierarchy window found above, whatever its current expanded
      // state.
      hierwindow.ExpandItem(hierarchy as Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchy, itemid, flags);
    }

    #region IDisposable Members

    public void Dispose()
    {
      // dte2 is supplied by the caller and is not disposed here.
      this.templateExpander.Dispose();
    }

    #endregion
  }

}
