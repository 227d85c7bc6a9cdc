/*
 * Classes that each build one project of a generated Visual Studio solution through a shared
 * SolutionHandler, one class per kind of project. A handler first records its namespace, project
 * name and target folder, and then has to be driven in order: SetVariables may add keys that need
 * only those values, CreateProject creates the project from a named template and stores it in
 * Project, and AddItems then expands item templates into that project. Every step reads and writes
 * one variables dictionary that is passed from call to call, so keys set by one handler and not
 * removed stay visible to templates expanded later. AddItems, AddReference and the protected
 * helpers dereference Project, so they must not run before CreateProject.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using EnvDTE;
using EnvDTE80;
using VSLangProj;
using Microsoft.VisualStudio.TemplateWizard;


namespace Eco.VsWizards
{
   /// <summary>
   /// Holds the settings every project kind shares; subclasses choose the project template in
   /// CreateProject and the item templates in AddItems.
   /// </summary>
   internal abstract class ProjectHandler
   {
      private readonly SolutionHandler solutionHandler;
      private readonly string nameSpace;
      /// <summary>
      /// The only mutable field: null until CreateProject assigns it through the protected setter.
      /// </summary>
      private Project project;
      private readonly string projectName;
      private readonly string targetDir;

      public abstract void CreateProject(Dictionary<string, string> variables);
      /// <summary>
      /// Overrides dereference Project, so CreateProject must have run first.
      /// </summary>
      public abstract void AddItems(Dictionary<string, string> variables);

      public SolutionHandler SolutionHandler
      {
         get { return solutionHandler; }
      }

      public string NameSpace
      {
         get { return nameSpace; }
      }

      public Project Project
      {
         get { return project; }
         protected set { project = value; }
      }

      public string ProjectName
      {
         get { return projectName; }
      }

      public string TargetDir
      {
         get { return targetDir; }
      }

      protected ProjectHandler(SolutionHandler solutionHandler, string nameSpace, string projectName, string targetDir)
      {
         this.nameSpace = nameSpace;
         this.solutionHandler = solutionHandler;
         this.projectName = projectName;
         this.targetDir = targetDir;
      }

      /// <summary>
      /// Overrides only write keys built from constructor values, so they can run before the
      /// project exists; the base version adds nothing.
      /// </summary>
      public virtual void SetVariables(Dictionary<string, string> variables) { }

      /// <summary>
      /// Reads the version of the assembly that defines the concrete handler type, as text for
      /// templates that need it.
      /// </summary>
      protected string AssemblyVersion
      {
         get
         {
            AssemblyName thisAssemblyName = this.GetType().Assembly.GetName();
            return thisAssemblyName.Version.ToString();
         }
      }

      /// <summary>
      /// Builds the public key token as lowercase hex with two digits per byte, so the bytes 0x0A,
      /// 0xFF give "0aff"; a token with no bytes gives "".
      /// </summary>
      protected string PublicKeyTokenString
      {
         get
         {
            AssemblyName thisAssemblyName = this.GetType().Assembly.GetName();
            byte[] token = thisAssemblyName.GetPublicKeyToken();
            string tokenStr = "";
            for (int i = 0 ; i < token.Length ; i++)
               tokenStr += string.Format("{0:x2}", token[i]);
            return tokenStr;
         }
      }

      /// <summary>
      /// A null handler is ignored, so callers can pass an optional project; both projects must
      /// already have been created.
      /// </summary>
      public void AddReference(ProjectHandler referencedProj)
      {
         if (referencedProj != null)
            SolutionHandler.AddReference(Project, referencedProj.Project);
      }

      public void AddReference(string referencedAssembly, bool setCopyLocal)
      {
         SolutionHandler.AddReference(Project, referencedAssembly, setCopyLocal);
      }

      /// <summary>
      /// Stores the created project; everything that uses Project depends on this having run.
      /// </summary>
      protected void CreateProject(string templateName, Dictionary<string, string> variables)
      {
         this.Project = solutionHandler.CreateProject(templateName, this.projectName, this.NameSpace, this.targetDir, variables);
      }

      /// <summary>
      /// Returns the first item whose name matches exactly, whatever kind of item it is, and adds a
      /// folder of that name only when none matches.
      /// </summary>
      protected static ProjectItem EnsuredItemByName(ProjectItems projectItems, string name)
      {
         foreach (ProjectItem item in projectItems)
            if (item.Name == name) return item;
         return projectItems.AddFolder(name, null);
      }

      /// <summary>
      /// Asks the project for a file name not yet used at its top level and strips the extension,
      /// so the result can serve as a class name; the cast throws if the project's Object is not a
      /// VSProject.
      /// </summary>
      protected static string GetUniqueName(Project project, string baseName, string extension)
      {
         VSProject vsProject = (VSProject)project.Object;
         return Path.GetFileNameWithoutExtension(vsProject.GetUniqueFilename(project, baseName, extension));
      }

      /// <summary>
      /// Same as the overload above, but looks for a free file name under the given project item
      /// rather than the project root.
      /// </summary>
      protected static string GetUniqueName(Project project, ProjectItem projectItem, string baseName, string extension)
      {
         VSProject vsProject = (VSProject)project.Object;
         return Path.GetFileNameWithoutExtension(vsProject.GetUniqueFilename(projectItem, baseName, extension));
      }

      /// <summary>
      /// Expands the resource and settings files and their code-behind, in the language given by
      /// LanguageExtension, into a Properties folder. It uses no Project, which lets the WinForms
      /// handlers call it before CreateProject. rootnamespace is set only for these four expansions
      /// and removed afterwards.
      /// </summary>
      public void AddProperties(Dictionary<string, string> variables)
      {
         variables["rootnamespace"] = NameSpace;
         string folder = @"\Properties\";
         solutionHandler.ExpandFileFromTemplate("Resources.resx", folder + @"Resources.resx", variables);
         solutionHandler.ExpandFileFromTemplate(@"Resources.Designer." + solutionHandler.LanguageExtension,
            folder + @"Resources.Designer." + solutionHandler.LanguageExtension, variables);
         solutionHandler.ExpandFileFromTemplate("Settings.settings", folder + @"Settings.settings", variables);
         solutionHandler.ExpandFileFromTemplate(@"Settings.Designer." + solutionHandler.LanguageExtension,
            folder + @"Settings.Designer." + solutionHandler.LanguageExtension, variables);
         variables.Remove("rootnamespace");
      }

      protected void AddPersistenceAssemblies(Dictionary<string, string> variables, bool setCopyLocal)
      {
         // The indexer throws KeyNotFoundException if no "Persistence" key exists, while a null or
         // empty value adds no references. For example "Oracle" adds the OracleClient assembly,
         // then Eco.Persistence, Eco.Core.Persistence and Eco.Persistence.Oracle.
         if (string.IsNullOrEmpty(variables["Persistence"])) return;
         if (variables["Persistence"] == "Oracle") AddReference("System.Data.OracleClient.dll", setCopyLocal);
         AddReference("Eco.Persistence", setCopyLocal);
         AddReference("Eco.Core.Persistence", setCopyLocal);
         AddReference("Eco.Persistence." + variables["Persistence"], setCopyLocal);
      }

      protected void AddAssemblyInfo(Dictionary<string, string> variables)
      {
         // Puts the module inside the Properties item, creating that folder if the project has
         // none yet.
         ProjectItem propertiesItem = EnsuredItemByName(Project.ProjectItems, "Properties");
         solutionHandler.CreateCodeModuleFromTemplate(propertiesItem.ProjectItems, "AssemblyInfo", "AssemblyInfo", false, variables);
      }

      protected void AddReadMe(string templatePrefix, Dictionary<string, string> variables)
      {
        // The template name is the prefix plus "ReadMe.html", so "Model" selects
        // "ModelReadMe.html".
        ProjectItem projectItem = solutionHandler.CreateModuleFromTemplate(Project.ProjectItems, templatePrefix + "ReadMe.html", "ReadMe.html", variables);
        Property buildActionProperty = projectItem.Properties.Item("BuildAction");
        // Setting the build action to None stops the readme from being compiled or added to the
        // build output.
        buildActionProperty.Value = prjBuildAction.prjBuildActionNone;
      }
   }

   /// <summary>
   /// Web application project; the three flags set in the constructor choose which optional items
   /// AddItems creates.
   /// </summary>
   internal class AspProjectHandler : ProjectHandler
   {
      private readonly bool addGlobalAsax;
      private readonly bool addEDSWebForm;
      private readonly bool addWebService;

      public AspProjectHandler(SolutionHandler solutionHandler, string rootNameSpace, bool addGlobalAsax, bool addEDSWebForm, bool addWebService, string projectName, string targetDir)
         : base(solutionHandler, rootNameSpace, projectName, targetDir)
      {
         this.addEDSWebForm = addEDSWebForm;
         this.addGlobalAsax = addGlobalAsax;
         this.addWebService = addWebService;
      }

      public override void CreateProject(Dictionary<string, string> variables)
      {
         base.CreateProject("Asp", variables);
      }

      public override void AddItems(Dictionary<string, string> variables)
      {
         variables["rootnamespace"] = NameSpace;
         variables["AssemblyVersion"] = this.AssemblyVersion;
         variables["PublicKeyToken"] = this.PublicKeyTokenString;
         // "false" here, whereas the web service persistence server sets "true" for the same
         // shared templates such as Web.config.
         variables["RegisterPServer"] = "false";

         if (addGlobalAsax) SolutionHandler.CreateModuleFromTemplate(Project.ProjectItems, "Global.asax", "Global.asax", variables);
         SolutionHandler.CreateModuleFromTemplate(Project.ProjectItems, "Web.config", "Web.config", variables);
         AddReadMe("WebApp", variables);
         AddAssemblyInfo(variables);
         if (addEDSWebForm)
         {
            // The web form and the auto form share one flag. The image folder below holds eight
            // navigation images in enabled and disabled pairs, and it is added only with these
            // forms.
            SolutionHandler.CreateAspModuleFromTemplate(Project.ProjectItems, "EcoDataSourceWebForm", "WebForm1", true, ".aspx", variables);
            SolutionHandler.CreateAspModuleFromTemplate(Project.ProjectItems, "WebAutoForm", "AutoForm", true, ".aspx", variables);
            ProjectItem imagesFolderItem = Project.ProjectItems.AddFolder("Images", "");
            SolutionHandler.CopyFile(imagesFolderItem.ProjectItems, "FirstDisabled.gif");
            SolutionHandler.CopyFile(imagesFolderItem.ProjectItems, "FirstEnabled.gif");
            SolutionHandler.CopyFile(imagesFolderItem.ProjectItems, "LastDisabled.gif");
            SolutionHandler.CopyFile(imagesFolderItem.ProjectItems, "LastEnabled.gif");
            SolutionHandler.CopyFile(imagesFolderItem.ProjectItems, "NextDisabled.gif");
            SolutionHandler.CopyFile(imagesFolderItem.ProjectItems, "NextEnabled.gif");
            SolutionHandler.CopyFile(imagesFolderItem.ProjectItems, "PreviousDisabled.gif");
            SolutionHandler.CopyFile(imagesFolderItem.ProjectItems, "PreviousEnabled.gif");
         }
         if (addWebService)
         {
            SolutionHandler.CreateAspModuleFromTemplate(Project.ProjectItems, "WebService", "WebService1", false, ".asmx", variables);
         }
         // AssemblyVersion and PublicKeyToken are not removed, so they remain set for any later
         // expansion.
         variables.Remove("rootnamespace");
         variables.Remove("RegisterPServer");
      }
   }

   /// <summary>
   /// EcoSpace project; the EcoSpace and PMP class names both come from one base name, so "Foo"
   /// gives FooEcoSpace and FooPMP.
   /// </summary>
   internal class EcoSpaceProjectHandler : ProjectHandler
   {
      readonly string ecoSpaceClassName;
      readonly string persistenceMapperProviderClassName;
      readonly bool isTransient;
      readonly bool hasPMP;

      public EcoSpaceProjectHandler(SolutionHandler solutionHandler, string rootNameSpace, string baseName, string projectName, string targetDir,
         bool isTransient, bool hasPMP) :
         base(solutionHandler, rootNameSpace, projectName, targetDir)
      {
         this.ecoSpaceClassName = baseName + "EcoSpace";
         this.hasPMP = hasPMP;
         this.isTransient = isTransient;
         this.persistenceMapperProviderClassName = baseName + "PMP";
      }

      public override void SetVariables(Dictionary<string, string> variables)
      {
         // Needs only constructor values, so other projects can see it before this one is created;
         // "My.App" and "Foo" give "My.App.FooEcoSpace".
         variables["FullEcoSpaceTypeName"] = NameSpace + '.' + ecoSpaceClassName;
      }

      public override void AddItems(Dictionary<string, string> variables)
      {
         variables["FullPMPTypeName"] = string.Format("{0}.{1}", NameSpace, persistenceMapperProviderClassName);
         variables["rootnamespace"] = NameSpace;
         variables["EcoSpaceFileName"] = SolutionHandler.CodeFileName(ecoSpaceClassName);
         variables["PMPFileName"] = SolutionHandler.CodeFileName(persistenceMapperProviderClassName);
         variables["ForcePMPEcoSpaceReference"] = "false";
         if (isTransient)
            variables["EcoSpacePersistence"] = "<none>";
         else
            variables["EcoSpacePersistence"] = this.hasPMP ? "PMSharer" : "PMClient";

         SolutionHandler.CreateCodeModuleFromTemplate(Project.ProjectItems,
            "EcoSpace", ecoSpaceClassName, true, variables);
         AddReadMe("EcoSpace", variables);
         AddAssemblyInfo(variables);

         // With a PMP the persistence assemblies are referenced without copy-local, and the
         // provider class is generated. This also happens when the project is transient.
         if (hasPMP)
         {
            AddPersistenceAssemblies(variables, false);
            SolutionHandler.CreateCodeModuleFromTemplate(Project.ProjectItems,
               "PersistenceMapperProvider", persistenceMapperProviderClassName, true, variables);
         }
         // EcoSpaceFileName and PMPFileName are left set, alongside FullEcoSpaceTypeName from
         // SetVariables.
         variables.Remove("rootnamespace");
         variables.Remove("FullPMPTypeName");
         variables.Remove("EcoSpacePersistence");
         variables.Remove("ForcePMPEcoSpaceReference");
      }

      public override void CreateProject(Dictionary<string, string> variables)
      {
         CreateProject("EcoSpace", variables);
      }
   }

   /// <summary>
   /// Base for persistence server projects. Each subclass generates a PersistenceMapperProvider
   /// module named by PmpClassName and sets FullPMPTypeName as NameSpace plus that name.
   /// </summary>
   abstract class PersistenceServerProjectHandler : ProjectHandler
   {
      private readonly string pmpClassName;

      public string PmpClassName
      {
         get { return pmpClassName; }
      }

      public PersistenceServerProjectHandler(SolutionHandler solutionHandler, string rootNameSpace, string pmpClassName, string projectName, string targetDir) :
      base(solutionHandler, rootNameSpace, projectName, targetDir)
      {
         this.pmpClassName = pmpClassName;
      }
   }

   class WebServicePSProjectHandler : PersistenceServerProjectHandler
   {
      private readonly string serverName;

      public WebServicePSProjectHandler(SolutionHandler solutionHandler, string rootNameSpace, string pmpClassName, string serverName, string projectName, string targetDir) :
      base(solutionHandler, rootNameSpace, pmpClassName, projectName, targetDir)
      {
         this.serverName = serverName;
      }

      /// <summary>
      /// Uses Project.Name, so CreateProject must have run; unlike the TCP servers it references
      /// the persistence assemblies with copy-local on.
      /// </summary>
      public override void AddItems(Dictionary<string, string> variables)
      {
         variables["rootnamespace"] = NameSpace;
         variables["safeprojectname"] = Project.Name;
         variables["FullPMPTypeName"] = NameSpace + '.' + PmpClassName;
         variables["RegisterPServer"] = "true";
         variables["AssemblyName"] = Project.Name;
         variables["PersistenceServerName"] = serverName;
         variables["AssemblyVersion"] = this.AssemblyVersion;
         variables["PublicKeyToken"] = this.PublicKeyTokenString;
         variables["ForcePMPEcoSpaceReference"] = "true";

         AddPersistenceAssemblies(variables, true);
         SolutionHandler.CreateModuleFromTemplate(Project.ProjectItems, "Web.config", "Web.config", variables);
         AddReadMe("WebServicePServer", variables);
         AddAssemblyInfo(variables);
         SolutionHandler.CreateCodeModuleFromTemplate(Project.ProjectItems,
            "PersistenceMapperProvider", PmpClassName, true, variables);
         // Removes every key this method set, leaving ServerUrl from CreateProject in place.
         variables.Remove("rootnamespace");
         variables.Remove("safeprojectname");
         variables.Remove("FullPMPTypeName");
         variables.Remove("RegisterPServer");
         variables.Remove("AssemblyName");
         variables.Remove("PersistenceServerName");
         variables.Remove("AssemblyVersion");
         variables.Remove("PublicKeyToken");
         variables.Remove("ForcePMPEcoSpaceReference");
      }

      public override void CreateProject(Dictionary<string, string> variables)
      {
         CreateProject("WebServicePServer", variables);
         // Set here and not in SetVariables because the URL holds Project.Name, known only after
         // creation; the server name follows it as the last path segment.
         variables["ServerUrl"] = string.Format("http://localhost:80/{0}/{1}", Project.Name, serverName) ;
      }
   }

   class WinformProjectHandler : ProjectHandler
   {
      public WinformProjectHandler(SolutionHandler solutionHandler, string rootNameSpace, string projectName, string targetDir)
         : base(solutionHandler, rootNameSpace, projectName, targetDir) { }

      /// <summary>
      /// The form class takes a file name free in the project, so a second form cannot overwrite an
      /// existing Form1.
      /// </summary>
      public override void AddItems(Dictionary<string, string> variables)
      {
         string formClassName = GetUniqueName(Project, "Form1", SolutionHandler.LanguageExtension);
         variables["rootnamespace"] = NameSpace;
         variables["WinFormClassName"] = formClassName;
         variables["safeprojectname"] = Project.Name;
         SolutionHandler.CreateCodeModuleFromTemplate(Project.ProjectItems,
            "EcoWinForm", formClassName, true, variables);
         SolutionHandler.CreateCodeModuleFromTemplate(Project.ProjectItems,
            "WinformProgram", "Program", false, variables);
         AddAssemblyInfo(variables);
         // rootnamespace is removed before the readme is expanded, and WinFormClassName and
         // safeprojectname stay set.
         variables.Remove("rootnamespace");
         AddReadMe("Winform", variables);
      }

      public override void CreateProject(Dictionary<string, string> variables)
      {
         // The properties files are expanded before the project is created from its template.
         AddProperties(variables);
         CreateProject("Winform", variables);
      }
   }

   /// <summary>
   /// WinForms persistence server listening on a fixed TCP port; the other TCP servers use 4245 and
   /// 4242, so the three kinds do not clash.
   /// </summary>
   class WinformPSProjectHandler : PersistenceServerProjectHandler
   {
      const string port = "4246";
      private readonly string serverName;

      public WinformPSProjectHandler(SolutionHandler solutionHandler, string rootNameSpace, string pmpClassName, string serverName, string projectName, string targetDir) :
      base(solutionHandler, rootNameSpace, pmpClassName, projectName, targetDir)
      {
         this.serverName = serverName;
      }

      public override void SetVariables(Dictionary<string, string> variables)
      {
         // Built from constants alone so clients can be configured before this project exists: the
         // port 4246, then the server name as the path.
         variables["ServerUrl"] = string.Format("tcp://localhost:{0}/{1}", port, serverName);
      }

      public override void AddItems(Dictionary<string, string> variables)
      {
         variables["rootnamespace"] = NameSpace;
         variables["safeprojectname"] = Project.Name;
         variables["FullPMPTypeName"] = NameSpace + '.' + PmpClassName;
         variables["PersistenceServerName"] = serverName;
         variables["Port"] = port;
         variables["ForcePMPEcoSpaceReference"] = "true";

         // Copy-local off, unlike the web service server.
         AddPersistenceAssemblies(variables, false);
         SolutionHandler.CreateCodeModuleFromTemplate(Project.ProjectItems,
            "WinformPServerConsoleForm", "MainForm", true, variables);
         SolutionHandler.CreateCodeModuleFromTemplate(Project.ProjectItems,
            "WinformPServerProgram", "Program", false, variables);
         AddReadMe("WinformPServer", variables);
         AddAssemblyInfo(variables);
         SolutionHandler.CreateCodeModuleFromTemplate(Project.ProjectItems,
            "PersistenceMapperProvider", PmpClassName, true, variables);
         variables.Remove("rootnamespace");
         variables.Remove("safeprojectname");
         variables.Remove("FullPMPTypeName");
         variables.Remove("PersistenceServerName");
         variables.Remove("Port");
         variables.Remove("ForcePMPEcoSpaceReference");
      }

      public override void CreateProject(Dictionary<string, string> variables)
      {
         AddProperties(variables);
         CreateProject("WinformPServer", variables);
      }
   }

   /// <summary>
   /// Windows service persistence server; apart from the port, its variables match the WinForms
   /// server, and it adds service and installer modules.
   /// </summary>
   class WinServicePSProjectHandler : PersistenceServerProjectHandler
   {
      const string port = "4245";
      private readonly string serverName;

      public WinServicePSProjectHandler(SolutionHandler solutionHandler, string rootNameSpace, string pmpClassName, string serverName, string projectName, string targetDir) :
      base(solutionHandler, rootNameSpace, pmpClassName, projectName, targetDir)
      {
         this.serverName = serverName;
      }

      public override void SetVariables(Dictionary<string, string> variables)
      {
         // Same pattern as the WinForms server, using port 4245.
         variables["ServerUrl"] = string.Format("tcp://localhost:{0}/{1}", port, serverName);
      }

      public override void AddItems(Dictionary<string, string> variables)
      {
         variables["rootnamespace"] = NameSpace;
         variables["safeprojectname"] = Project.Name;
         variables["FullPMPTypeName"] = NameSpace + '.' + PmpClassName;
         variables["PersistenceServerName"] = serverName;
         variables["Port"] = port;
         variables["ForcePMPEcoSpaceReference"] = "true";

         AddPersistenceAssemblies(variables, false);
         SolutionHandler.CreateCodeModuleFromTemplate(Project.ProjectItems,
            "WinServicePServerProgram", "Program", false, variables);
         SolutionHandler.CreateCodeModuleFromTemplate(Project.ProjectItems,
            "PersistenceService", "PersistenceService", false, variables);
         SolutionHandler.CreateCodeModuleFromTemplate(Project.ProjectItems,
            "PersistenceServiceInstaller", "PersistenceServiceInstaller", false, variables);
         AddReadMe("WinServicePServer", variables);
         AddAssemblyInfo(variables);
         SolutionHandler.CreateCodeModuleFromTemplate(Project.ProjectItems,
            "PersistenceMapperProvider", PmpClassName, true, variables);
         variables.Remove("rootnamespace");
         variables.Remove("safeprojectname");
         variables.Remove("FullPMPTypeName");
         variables.Remove("PersistenceServerName");
         variables.Remove("Port");
         variables.Remove("ForcePMPEcoSpaceReference");
      }

      public override void CreateProject(Dictionary<string, string> variables)
      {
         CreateProject("WinServicePServer", variables);
      }
   }

   /// <summary>
   /// Console persistence server on port 4242; it sets the server name under both
   /// PersistenceServerName and ServerName.
   /// </summary>
   class ConsolePSProjectHandler : PersistenceServerProjectHandler
   {
      const string port = "4242";
      private readonly string serverName;

      public ConsolePSProjectHandler(SolutionHandler solutionHandler, string rootNameSpace, string pmpClassName, string serverName, string projectName, string targetDir) :
      base(solutionHandler, rootNameSpace, pmpClassName, projectName, targetDir)
      {
         this.serverName = serverName;
      }

      public override void SetVariables(Dictionary<string, string> variables)
      {
         // Same pattern as the other TCP servers, using port 4242.
         variables["ServerUrl"] = string.Format("tcp://localhost:{0}/{1}", port, serverName);
      }

      public override void AddItems(Dictionary<string, string> variables)
      {
         variables["rootnamespace"] = NameSpace;
         variables["safeprojectname"] = Project.Name;
         variables["FullPMPTypeName"] = NameSpace + '.' + PmpClassName;
         variables["PersistenceServerName"] = serverName;
         variables["ForcePMPEcoSpaceReference"] = "true";
         variables["ServerName"] = serverName;
         variables["Port"] = port;

         AddPersistenceAssemblies(variables, false);
         SolutionHandler.CreateCodeModuleFromTemplate(Project.ProjectItems,
            "ConsolePServerProgram", "Program", false, variables);
         AddReadMe("ConsolePServer", variables);
         AddAssemblyInfo(variables);
         SolutionHandler.CreateCodeModuleFromTemplate(Project.ProjectItems,
            "PersistenceMapperProvider", PmpClassName, true, variables);
         variables.Remove("rootnamespace");
         variables.Remove("safeprojectname");
         variables.Remove("FullPMPTypeName");
         variables.Remove("PersistenceServerName");
         variables.Remove("Port");
         variables.Remove("ForcePMPEcoSpaceReference");
         variables.Remove("ServerName");
      }

      public override void CreateProject(Dictionary<string, string> variables)
      {
         CreateProject("ConsolePServer", variables);
      }
   }

   /// <summary>
   /// Model project; the constructor appends ".Model", so a root namespace "My.App" makes NameSpace
   /// "My.App.Model" for everything below.
   /// </summary>
   class ModelProjectHandler : ProjectHandler
   {
      readonly string packageName;

      public ModelProjectHandler(SolutionHandler solutionHandler, string rootNameSpace, string packageName, string projectName, string targetDir) :
         base(solutionHandler, rootNameSpace + ".Model", projectName, targetDir)
      {
         this.packageName = packageName;
      }

      public override void SetVariables(Dictionary<string, string> variables)
      {
         // Builds a field declaration whose name has the dots of the namespace replaced so it
         // stays one identifier. NameSpace "My.App.Model" and package "Pkg" give "protected
         // My.App.Model.Pkg IncludeEcoPackage_My_App_Model_Pkg ;".
         variables["PackageField"] = string.Format("protected {0}.{1} {2}{3}_{1} ;",
            NameSpace, packageName, "IncludeEcoPackage_", NameSpace.Replace(".", "_"));

         variables["PackageName"] = packageName;
      }

      public override void CreateProject(Dictionary<string, string> variables)
      {
         CreateProject("Model", variables);
      }

      public override void AddItems(Dictionary<string, string> variables)
      {
         variables["PackageName"] = packageName ;
         // Each call makes new GUIDs, so two model projects never share ids.
         variables["PackageId"] = Guid.NewGuid().ToString();
         variables["Class_1Id"] = Guid.NewGuid().ToString();
         variables["Attribute_1Id"] = Guid.NewGuid().ToString();
         // A relative reference: ".\" followed by the project file's name taken from its full
         // path.
         variables["ProjectFile"] = ".\\" + Path.GetFileName(Project.FullName);
         variables["PackageNameSpace"] = NameSpace;
         variables["rootnamespace"] = NameSpace;
         ProjectItems projectItems = Project.ProjectItems;

         // The package file comes from a zipped template; the other modules come from plain
         // templates.
         SolutionHandler.CreateModuleFromZipTemplate(projectItems,
            "BasicPackage.mmcseco", packageName + ".mmcseco", variables);
         SolutionHandler.CreateModuleFromTemplate(projectItems,
            "BasicPackage.ecoxml", "ModelMergeData.ecoxml", variables);
         SolutionHandler.CreateCodeModuleFromTemplate(projectItems,
            "BasicClass_1", "Class_1", false, variables);
         SolutionHandler.CreateCodeModuleFromTemplate(projectItems,
            "BasicPackage", packageName, false, variables);
         SolutionHandler.CreateCodeModuleFromTemplate(projectItems,
            "BasicModelInterfaces", "ModelInterfaces", false, variables);
         AddReadMe("Model", variables);
         AddAssemblyInfo(variables);

         // Only these two keys are removed; the package name, namespace and GUID keys stay set.
         variables.Remove("rootnamespace");
         variables.Remove("ProjectFile");
      }
   }
}
