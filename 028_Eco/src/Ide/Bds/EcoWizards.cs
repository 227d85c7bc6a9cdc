/*
 * Builds a multi-project ECO solution in the IDE from a gallery wizard. Execute runs
 * InternalExecute and turns any exception into a message box. InternalExecute finds free default
 * folder names, shows ProjectWizardForm, and records the answers as template variables through
 * AddVariable. It then creates the EcoSpace, model, persistence-server, ASP and VCL projects in
 * that order, links them with references, and fills them from templates. Variables are set before
 * the template that reads them is created; RegisterPServer, for example, is "false" for the ASP
 * Web.config and "true" for the IIS server one. The C# and Delphi subclasses supply the
 * extensions, personality, class prefix and language name.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using Elrevia.Studio.ToolsAPI;
using Eco.Handles;
using Eco.Windows.Forms;
using Microsoft.Win32;
using Eco.Handles.Design;
using Eco.Interfaces;

namespace Eco.Ide.Bds
{
    /// <summary>
    /// Abstract base for the two language wizards. The abstract members are read during generation:
    /// Personality goes to the project creator, the two extensions are picked by creator type,
    /// ClassNamePrefix becomes a template variable, and Language picks the title.
    /// </summary>
    public abstract class EcoProjectWizard : EcoGalleryWizard, IOTAProjectWizard
    {
        /// <summary>
        /// Shared by every wizard instance. Through IdeProjectImpl, InternalExecute writes
        /// "Required" on the project that holds the model and "False" on each other project it
        /// creates that references that model.
        /// </summary>
        private static GenericProjectStorage modelSupportProjectSetting = GenericProjectStorage.Instance("ModelSupport");
        /// <summary>
        /// Starts as the first free ProjectN folder under the default directory. Once the dialog
        /// closes, it is replaced by the location the user chose, and every generated project is
        /// placed under it.
        /// </summary>
        private string targetDir;
        public abstract string Personality { get;}
        protected abstract string ProjectExtension { get; }
        protected abstract string PackageExtension { get; }
        protected abstract string ClassNamePrefix { get; }
        protected abstract string Language { get; }
        public abstract IOTAGalleryCategory GalleryCategory { get; }
        
        public EcoProjectWizard()
		{
        }
        
        public string Comment {
            get {
                return "Comment";
            }
        }
        
        public string Designer {
            get {
                return OTADesignerTypes.dDotNet;
            }
        }
        
        /// <summary>
        /// A fixed prefix followed by the runtime type name, so each concrete subclass reports its
        /// own ID. EcoDelphiProjectWizard, for example, ends in ".EcoDelphiProjectWizard".
        /// </summary>
        public string IDString {
            get {
                return "RalleVex.Eco.4.0." + this.GetType().Name;
            }
        }
        
        /// <summary>
        /// The title comes from a string resource keyed by Language, which is "C#" or "Delphi.Net"
        /// in the subclasses here.
        /// </summary>
        public string Name {
            get {
                return BdsStringRes.EcoWizardTitle(Language);
            }
        }
        
        /// <summary>
        /// Factory for the IDE project creator, used by the private CreateProject overload.
        /// EcoDelphiProjectWizard overrides it to return a DelphiProjectCreator with the same
        /// arguments.
        /// </summary>
        protected virtual IOTAProjectCreator CreateProject(string projectName, string projectFileName, string creatorType, string projectTemplate)
        {
            return new ProjectCreator(projectName, projectFileName, Personality, templateManager, creatorType, projectTemplate);
        }

        /// <summary>
        /// Writes each byte as two lowercase hex digits in array order, so {0x0a, 0xff} gives
        /// "0aff". An empty array gives an empty string.
        /// </summary>
        private static string PublicKeyTokenToString(byte[] pt) {
            string s = string.Empty;
            for (int i = 0; i < pt.Length; i++)
                s += string.Format("{0:x2}", pt[i]);
            return s;
        }

        /// <summary>
        /// Creates one project under targetDir. A non-empty suffix adds a subfolder and an
        /// "_suffix" on the file name. With Delphi, targetDir C:\P\Project1, name Project1 and
        /// suffix "Model" as a package, the file is C:\P\Project1\Model\Project1_Model.dpk and the
        /// project name is "Project1Model". An empty suffix with an application gives
        /// C:\P\Project1\Project1.dpr.
        /// </summary>
        private IOTAProject CreateProject(string targetDir, string projectName, string suffix, string otaCreatorType, string projectTemplate) {

            string path = targetDir;
            string applicationSuffix = String.Empty;
            if (suffix != String.Empty) {
                path = path + '\\' + suffix;
                applicationSuffix = "_" + suffix;
            }

            string ext = String.Empty;
            // Only the package creator type selects PackageExtension. Every other creator type,
            // including "AspProject", "Console" and "VCLApplication", uses ProjectExtension.
            if (otaCreatorType == OTACreatorTypes.sPackage)
                ext = this.PackageExtension;
            else
                ext = this.ProjectExtension;

            string projectFileName = String.Format("{0}\\{1}{2}.{3}", path, projectName, applicationSuffix, ext);
            // The folder has to exist before the IDE writes the project file into it.
            // Directory.CreateDirectory does nothing if the folder already exists.
            System.IO.Directory.CreateDirectory(path);
            IOTAProjectCreator projCreator = CreateProject(projectName + suffix, projectFileName, otaCreatorType, projectTemplate);
            IOTAProject OtaProject = moduleServices.CreateModule(projCreator) as IOTAProject;
            AddBaseReferences(OtaProject);
            // Only the C# wizard gets an AssemblyInfo module generated from a template.
            if (this.SourceExtension == "cs")
            {
                IOTAModule OtaModule = CreateTemplateModule(OtaProject, "AssemblyInfoTemplate", "AssemblyInfo", OTACreatorTypes.sText);
            }
            // Output goes to the project's own folder. Packages set their DLL and DCP directories,
            // and applications set OutputDir; ASP and IIS server projects later change OutputDir
            // to "bin".
            if (otaCreatorType == OTACreatorTypes.sPackage) {
                OtaProject.ProjectOptions.SetOptionValue("PkgDllDir", ".\\");
                OtaProject.ProjectOptions.SetOptionValue("PkgDcpDir", ".\\");
            } else
                OtaProject.ProjectOptions.SetOptionValue("OutputDir", ".\\");
            
            return OtaProject;
        }

        /// <summary>
        /// References every generated project gets. Delphi projects also get the Delphi runtime
        /// assembly. References for a specific persistence backend are added later, and only to the
        /// active project.
        /// </summary>
        private void AddBaseReferences(IOTAProject proj) {
            if (this.SourceExtension == "pas")
                AddReference(proj, "Elrevia.Delphi.dll");
            AddReference(proj, "Eco.Handles.dll");
            AddReference(proj, "Eco.Interfaces.dll");
            AddReference(proj, "Eco.Persistence.dll");
            AddReference(proj, "System.dll");
            AddReference(proj, "System.Data.dll");
            AddReference(proj, "System.Drawing.dll");
            AddReference(proj, "System.XML.dll");
        }
        
        /// <summary>
        /// Entry point called by the IDE. Any exception from generation ends in an error box that
        /// offers to show the stack trace, so it never propagates to the caller. Nothing here
        /// removes projects or files that were already created before the failure.
        /// </summary>
        public void Execute()
		{
			try
			{
				this.InternalExecute();
			}
			catch(Exception e)
			{
				if(MessageBox.Show(e.Message + Environment.NewLine + "Show stack trace?", "Error in Project wizard", MessageBoxButtons.YesNo, MessageBoxIcon.Stop) == DialogResult.Yes) 
					MessageBox.Show(e.StackTrace, "StackTrace", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void InternalExecute() {
            // Clears the errors collected by an earlier run, so the warning at the end reports
            // only this run.
            errors.Length = 0;
            Eco.Design.WebUpdate.UpdateManager.IndicateUsage("WIZ");
            string defaultProjectDirectory = this.GetDefaultProjectDirectory();
            string defaultWebDirectory = string.Empty;

            // Reads the IIS web root if IIS is registered and expands %SystemDrive%, so
            // "%SystemDrive%\inetpub\wwwroot" becomes "C:\inetpub\wwwroot" on a C: system drive.
            // If the key or the value is missing, the project directory is used instead.
            using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\InetStp"))
            {
                if (registryKey != null)
                {
                    defaultWebDirectory = registryKey.GetValue("PathWWWRoot", string.Empty).ToString();
                    defaultWebDirectory = defaultWebDirectory.Replace("%SystemDrive%", System.Environment.GetEnvironmentVariable("SystemDrive"));
                    registryKey.Close();
                }
            }
            if (defaultWebDirectory == string.Empty)
                defaultWebDirectory = defaultProjectDirectory;

            // Probes for the first unused folder name. If Project1 and Project2 already exist, the
            // dialog proposes Project3.
            int projectDirectoryNumber = 1;
            string projectName = string.Format("Project{0}", projectDirectoryNumber);
            targetDir = string.Format(@"{0}\{1}", defaultProjectDirectory, projectName);
            while (Directory.Exists(targetDir)) {
                projectDirectoryNumber++;
                projectName = string.Format("Project{0}", projectDirectoryNumber);
                targetDir = string.Format(@"{0}\{1}", defaultProjectDirectory, projectName);
            }
            // The same probe for WebApplicationN under the web root. The result only prefills the
            // dialog.
            int appDirectoryNumber = 1;
            string appName = string.Format("WebApplication{0}", appDirectoryNumber);
            string webDir = string.Format(@"{0}\{1}", defaultWebDirectory, appName);
            while (Directory.Exists(webDir)) {
                appDirectoryNumber++;
                appName = string.Format("WebApplication{0}", appDirectoryNumber);
                webDir = string.Format(@"{0}\{1}", defaultWebDirectory, appName);
            }
            
            string pkgName = "Package_1";

            // The dialog is prefilled with the probed names, and its VCL option is enabled only
            // for Delphi. Cancelling returns before any folder or project is created.
            ProjectWizardForm f = new ProjectWizardForm(projectName, targetDir, appName, webDir, pkgName);
            f.EnableVcl = this.SourceExtension == "pas";
			if (f.ShowDialog() != DialogResult.OK) return;

            targetDir = f.ProjectLocation;
            projectName = f.ProjectName;
            pkgName = f.PackageName;

            // The path of the main project file. It is used only at the end, where a new
            // multi-project group is renamed to the same name with a .groupproj extension.
            string projectFileName = String.Format(@"{0}\{1}.dproj", targetDir, projectName);
            System.IO.Directory.CreateDirectory(targetDir);
            // Gives the EcoSpace class and type name, for example "Project1EcoSpace".
            string sesPrefix = projectName + "EcoSpace";

            string ecoSpaceUnitName = "EcoSpace";
            // Delphi unit names get a "Unit" suffix, giving "EcoSpaceUnit" and "Package_1Unit". C#
            // keeps "EcoSpace" and "Package_1".
            if (this.SourceExtension == "pas")
                ecoSpaceUnitName += "Unit";

            string pModelUnitName = pkgName;
            if (this.SourceExtension == "pas")
                pModelUnitName += "Unit";

            // File and class names for the generated modules. Backing-file names keep an "<EXT>"
            // placeholder. Only the copies stored as template variables go through FixExtension;
            // the raw names are passed to CreateTemplateModule.
            const string winFormClassName = "WinForm1";
            const string vclFormClassName = "Form1";
            const string vclFormUnitName = "Unit1";
            const string vclFormFileName = vclFormUnitName + ".nfm";
            const string webServiceClassName = "WebService1";
            const string webServiceUnitName = webServiceClassName;
            const string webServiceUnitFileName = webServiceClassName + ".asmx";
            const string webServiceBackingFileName = webServiceClassName + ".<EXT>";
            const string webControlClassName = "WebControl1";
            const string webControlFileName = webControlClassName;
            const string webFormClassName = "Default";
            const string webFormUnitName = webFormClassName;
            const string webFormUnitFileName = webFormClassName + ".aspx";
            const string webFormBackingFileName = webFormClassName + ".<EXT>";

            const string ecoSpaceProviderUnitName = "EcoSpaceProvider";
            const string pmProviderUnitName = "PersistenceMapperProvider";
            
            string packageNamespace = projectName;

            Guid assemblyGuid = Guid.NewGuid();
            bool packageGroup = true;

            // Add global wizard variables
            AddVariable("Year", System.DateTime.Now.Year.ToString());
            AddVariable("CompanyName", String.Empty);
            AddVariable("ProjectName", projectName);
            AddVariable("AssemblyGuid", Guid.NewGuid().ToString());
            AddVariable("SourceExt", this.SourceExtension);
            AddVariable("ClassNamePrefix", this.ClassNamePrefix);
            AddVariable("NameSpace", packageNamespace);
            AddVariable("Persistence", f.Persistence);
            AddVariable("AddGlobalEcoSpaceVar", "true");
            AddVariable("EcoSpaceUnitName", ecoSpaceUnitName);

            AddVariable("EcoSpaceClassName", sesPrefix);
            AddVariable("EcoSpaceTypeName", sesPrefix);
            // OptionalComment is empty and PackageNameFQN joins namespace and package, for example
            // "Project1.Package_1".
            if (packageGroup) {
                AddVariable("OptionalComment", string.Empty);
                AddVariable("PackageNameFQN", packageNamespace + "." + pkgName);
            } else {
                AddVariable("OptionalComment", "//");
                AddVariable("PackageNameFQN", "<<your package here>>");
            }

            // When the user adds no model, PackageUnitName is set to "<NONE>" and the other
            // package variables stay unset. PMProviderUnitName follows the same pattern when no
            // persistence mapper provider is chosen.
            if (f.AddModel)
            {
                AddVariable("PackageName", pkgName);
                AddVariable("PackageUnitName", pModelUnitName);
                AddVariable("PackageId", assemblyGuid.ToString());
                AddVariable("PluralSuffix", EcoIdeOptions.DefaultPluralSuffix());
            }
            else
                AddVariable("PackageUnitName", "<NONE>");
            if (f.UsePMP) {
                AddVariable("PMProviderClassName", "PersistenceMapperProvider");
                AddVariable("PMProviderUnitName", pmProviderUnitName);
            }
            else
                AddVariable("PMProviderUnitName", "<NONE>");
            if (f.UseVCL) {
                AddVariable("VclFormClassName", vclFormClassName);
                AddVariable("VclFormUnitName", vclFormUnitName);
            }
            AddVariable("WebControlClassName", webControlClassName);
            AddVariable("WebControlUnitName", webControlFileName);

            // With a persistence mapper provider, the EcoSpace uses "PMClient" if the provider
            // runs remotely and "PMSharer" if it runs locally. Without one, it uses the backend
            // picked in the dialog.
            if (f.UsePMP) {
                if (f.UseRemotePMP) 
                    AddVariable("EcoSpacePersistence", "PMClient");
                else 
                    AddVariable("EcoSpacePersistence", "PMSharer");
            }
            else 
                AddVariable("EcoSpacePersistence", f.Persistence);

            // The ASP and IIS templates get the version and hex public key token of the assembly
            // that contains this wizard.
            if (f.UseASP || f.Server == ServerMode.IIS) {
                System.Reflection.Assembly asm = this.GetType().Assembly;
                System.Reflection.AssemblyName name = asm.GetName();
                AddVariable("AssemblyVersion", name.Version.ToString());
                AddVariable("PublicKeyToken", PublicKeyTokenToString(name.GetPublicKeyToken()));
            }

            if (f.UseASP) {
                AddVariable("EcoSpaceProviderUnitName", ecoSpaceProviderUnitName);
                if (f.UseWebForm || f.UseEDSWebForm) {
                    AddVariable("WebFormClassName", webFormClassName);
                    AddVariable("WebFormUnitName", webFormUnitName);
                    AddVariable("WebFormFileName", FixExtension(webFormBackingFileName));
                }
                if (f.UseWebService) {
                    AddVariable("WebServiceClassName", webServiceClassName);
                    AddVariable("WebServiceUnitName", webServiceUnitName);
                    AddVariable("WebServiceFileName", FixExtension(webServiceBackingFileName));
                }
            }

            // Initialize and create the projects
            int groupCountBefore = 0;
            // Recorded so the group is renamed only if this run started from no projects.
            if (moduleServices.MainProjectGroup != null)
                groupCountBefore = moduleServices.MainProjectGroup.ProjectCount;
            
            // A remote provider, or more than one UI target, puts the EcoSpace in its own
            // "EcoSpace" package. In that case the UI projects are named with _ASP, _VCL or
            // _WinForm suffixes. The package is saved and built at once, before the projects that
            // reference it are created.
            bool ecoSpaceInAssembly = f.UseRemotePMP || f.UITargetCount > 1;
            IOTAProject sesProject = null;

            AddVariable("EcoSpaceInAssembly", ecoSpaceInAssembly.ToString());
            if (ecoSpaceInAssembly) {
                AddVariable("EcoSpaceInSeparateModule", "true");
                AddVariable("ASPProjectName", projectName + "_ASP");
                AddVariable("VCLProjectName", projectName + "_VCL");
                AddVariable("WinFormProjectName", projectName + "_WinForm");
                sesProject = this.CreateProject(targetDir, projectName, "EcoSpace", OTACreatorTypes.sPackage, "EcoSpaceProjectTemplate");
                sesProject.Save(false, true);
                sesProject.ProjectBuilder.BuildProject(OTACompileMode.cmOTAMake, false, true);
            } else {
                // With a single shared project, ASP takes precedence over VCL for the creator type
                // and template. With no UI target and no separate EcoSpace, sesProject stays null,
                // so later steps that test it skip the EcoSpace modules.
                if (f.UITargetCount > 0) {
                    AddVariable("ASPProjectName", projectName);
                    AddVariable("VCLProjectName", projectName);
                    AddVariable("WinFormProjectName", projectName);
                    String netCreatorType = string.Empty;
                    String netProjectTemplate = string.Empty;
                    if (f.UseASP) {
                        netCreatorType = "AspProject";
                        netProjectTemplate = "AspProjectTemplate";
                    } else if (f.UseVCL) {
                        netCreatorType = "VCLApplication";
                        netProjectTemplate = "VclProjectTemplate";
                    }
                    sesProject = CreateProject(targetDir, projectName, string.Empty, netCreatorType, netProjectTemplate);
                }
            }

            IOTAProject emProject = null;
            if (f.AddModel) {
                // The model gets its own package when the user asks for one or when there is no UI
                // project. The "_Model" suffix and Model subfolder are used only when UI targets
                // exist; otherwise the package is named after the project and sits in targetDir.
                // Otherwise the model lives in sesProject.
                if (f.ModelInSeparateAssembly || f.UITargetCount == 0) {
                    string type = string.Empty;
                    if (f.UITargetCount > 0) {
                        type = "Model";
                        AddVariable("ModelProjectSuffix", "_" + type);
                    } else 
                        AddVariable("ModelProjectSuffix", string.Empty);
                    emProject = CreateProject(targetDir, projectName, type, OTACreatorTypes.sPackage, "ModelProjectTemplate");
                    emProject.Save(false, true);
                    emProject.ProjectBuilder.BuildProject(OTACompileMode.cmOTAMake, false, true);
                    if (sesProject != null)
                        modelSupportProjectSetting.SetSetting(new IdeProjectImpl(sesProject), "False");
                    AddReference(sesProject, emProject);
                } else
                    emProject = sesProject;
                // This runs after the "False" marking of the EcoSpace project. When the model
                // shares sesProject, only "Required" is written.
                modelSupportProjectSetting.SetSetting(new IdeProjectImpl(emProject), "Required");
            }

            IOTAProject psProject = null;
            IOTAProject activeProject = null;
            if (f.UsePMP) {
                if (f.UseRemotePMP) {
                    if (f.Server == ServerMode.Console) {
                        string serviceName = projectName + "ConsoleServer";
                        AddVariable("PersistenceServerName", serviceName);
                        AddVariable("ServerUrl", "tcp://localhost:1234/" + serviceName);
                        psProject = CreateProject(targetDir, projectName, "PServer", "Console", "PServerConsoleAppTemplate");
                    } else if (f.Server == ServerMode.VCL) {
                        string serviceName = projectName + "VclServer";
                        AddVariable("PersistenceServerName", serviceName);
                        AddVariable("ServerUrl", "tcp://localhost:1234/" + serviceName);
                        psProject = CreateProject(targetDir, projectName, "PServer", "VCLApplication", "pmpProjectTemplateVCL");
                    } else if (f.Server == ServerMode.IIS) {
                        string serviceName = projectName + "WebServiceServer";
                        AddVariable("PersistenceServerName", serviceName);
                        AddVariable("ServerUrl", string.Format("http://localhost:80/{0}/{1}.rem", projectName, serviceName));
                        psProject = CreateProject(targetDir, projectName, "PServer", "AspProject", "pmpProjectTemplateIIS");
                    } else if (f.Server == ServerMode.Service) {
                        string serviceName = projectName + "WindowsServiceServer";
                        AddVariable("PersistenceServerName", serviceName);
                        AddVariable("ServerUrl", "tcp://localhost:1234/" + serviceName);
                        psProject = CreateProject(targetDir, projectName, "PServer", "VCLApplication", "pmpProjectTemplateWindowsService");
                    }
                    modelSupportProjectSetting.SetSetting(new IdeProjectImpl(psProject), "False");
                    AddReference(psProject, emProject);
                    AddReference(psProject, sesProject);
                }
                else
                    psProject = sesProject;
                // The project that reaches the database gets the backend references below: the
                // server when a provider is used, otherwise the EcoSpace project.
                activeProject = psProject;
            } else {
                activeProject = sesProject;
            }

            if (activeProject != null) {
                // Any backend adds the base persistence assembly, plus the multi-tier one when a
                // provider is used. Each named backend then adds its own adapter and client
                // assemblies; a value that matches none of the names adds only the base ones.
                if ((f.Persistence != string.Empty)) {
                    AddReference(activeProject, "Eco.Persistence.dll");
                    if (f.UsePMP) {
                        AddReference(activeProject, "Eco.Persistence.Multi.dll");
                    }
                }
                if ((f.Persistence == "Xml")) {
                    AddReference(activeProject, "Eco.Persistence.Xml.dll");
                }
                if ((f.Persistence == "Bdp")) {
                    AddReference(activeProject, "Eco.Persistence.Bdp.dll");
                    AddReference(activeProject, "Elrevia.Data.Common.dll");
                    AddReference(activeProject, "Elrevia.Data.Provider.dll");
                }
                if ((f.Persistence == "Blackfish")) {
                    AddReference(activeProject, "Eco.Persistence.BlackfishSQL.dll");
                    AddReference(activeProject, "Elrevia.Data.BlackfishSQL.LocalClient.dll");
                }
                if ((f.Persistence == "BlackfishRemote")) {
                    AddReference(activeProject, "Eco.Persistence.BlackfishSQLRemote.dll");
                    AddReference(activeProject, "Elrevia.Data.BlackfishSQL.RemoteClient.dll");
                }
                if ((f.Persistence == "Dbx")) {
                    AddReference(activeProject, "Eco.Persistence.Dbx.dll");
                    AddReference(activeProject, "Elrevia.Data.AdoDbxClient.dll");
                    AddReference(activeProject, "Elrevia.Data.DbxCommonDriver.dll");
                    AddReference(activeProject, "Elrevia.Data.DbxReadOnlyMetaData.dll");
                }
                if ((f.Persistence == "SqlServer")) {
                    AddReference(activeProject, "Eco.Persistence.SqlServer.dll");
                }
            }

            IOTAProject aspProject = null;
            if (f.UseASP)
            {
                // ASP gets a separate project only when the EcoSpace is in its own package;
                // otherwise the shared project is configured as the ASP application. Either way it
                // is set to run under the Cassini host with a browser launch on run.
                if (ecoSpaceInAssembly) {
                    aspProject = CreateProject(targetDir, projectName, "ASP", "AspProject", "AspProjectTemplate");
                    modelSupportProjectSetting.SetSetting(new IdeProjectImpl(aspProject), "False");
                    AddReference(aspProject, emProject);
                    AddReference(aspProject, sesProject);
                } else
                    aspProject = sesProject;

                aspProject.ProjectOptions.SetOptionValue("OutputDir", "bin");
                aspProject.ProjectOptions.SetOptionValue("AspNetHostServer", "Cassini");
                aspProject.ProjectOptions.SetOptionValue("AspNetCassiniStartup", "ProjectRun");
                aspProject.ProjectOptions.SetOptionValue("AspNetUseHostServer", true);
                aspProject.ProjectOptions.SetOptionValue("AspNetLaunchBrowser", true);
                AddReference(aspProject, "System.Web.dll");
                if (f.UseWebService)
                    AddReference(aspProject, "System.Web.Services.dll");
                AddReference(aspProject, "Eco.Web.dll");
                if (f.UseGlobalAsax) {
                    CreateTemplateModule(System.IO.Path.GetDirectoryName(aspProject.FileName), "Global.<EXT>", "Global.<EXT>", OTACreatorTypes.sText);
                    CreateTemplateModule(aspProject, "Global.asax", "Global.asax", OTACreatorTypes.sText);
                }
                // Must be "false" before the ASP Web.config is generated. The IIS server branch
                // sets it to "true" before creating its own Web.config.
                AddVariable("RegisterPServer", "false");
                IOTAModule otaMod = CreateTemplateModule(aspProject, "Web.config", "Web.config", OTACreatorTypes.sText);
                
                // The backing file is created in the project folder by path and the page inside
                // the project. The EcoDataSource variant only changes the template name prefix.
                // Both are saved and closed before AddFile links the page to its backing file, and
                // the page's file name is kept so it can be reopened and shown.
                if (f.UseEDSWebForm || f.UseWebForm)
                {
                    String templateTypeName = "WebFormTemplate";
                    if (f.UseEDSWebForm)
                        templateTypeName = "EcoDataSource" + templateTypeName;
                    IOTAModule formBackingModule = CreateTemplateModule(System.IO.Path.GetDirectoryName(aspProject.FileName), templateTypeName + ".<EXT>", webFormBackingFileName, OTACreatorTypes.sText);
                    IOTAModule formModule = CreateTemplateModule(aspProject, templateTypeName + ".aspx", webFormUnitFileName, OTACreatorTypes.sText);
                    aspProject.ProjectOptions.SetOptionValue("AspNetStartPage", webFormUnitFileName);
                    formBackingModule.Save(false, true);
                    formBackingModule.Close(true);
                    aspProject.AddFile(formModule.FileName, formBackingModule.FileName);
                    string formFileName = formModule.FileName;
                    formModule.Save(false, true);
                    formModule.Close(true);
                    formModule = moduleServices.OpenModule(formFileName);
                    formModule.Show();
                }

                // The web service page and its backing file are linked in the same way, but are
                // not reopened.
                if (f.UseWebService)
                {
                    IOTAModule webServiceBackingModule = CreateTemplateModule(System.IO.Path.GetDirectoryName(aspProject.FileName), "WebServiceTemplate.<EXT>", webServiceBackingFileName, OTACreatorTypes.sText);
                    IOTAModule webServiceFormModule = CreateTemplateModule(aspProject, "WebServiceTemplate.asmx", webServiceUnitFileName, OTACreatorTypes.sText);
                    aspProject.AddFile(webServiceFormModule.FileName, webServiceBackingModule.FileName);

                }
            }

            IOTAProject vclProject = null;
            IOTAModule vclFormBackingModule = null;
            IOTAModule vclFormModule = null;
            if (f.UseVCL) {
                // The VCL project follows the same pattern: it is separate only when the EcoSpace
                // is in its own package and then references the model and EcoSpace projects. Its
                // main form comes from a form template.
                if (ecoSpaceInAssembly) {
                    vclProject = CreateProject(targetDir, projectName, "VCL", "VCLApplication", "VclProjectTemplate");
                    modelSupportProjectSetting.SetSetting(new IdeProjectImpl(vclProject), "False");
                    AddReference(vclProject, emProject);
                    AddReference(vclProject, sesProject);
                } else
                    vclProject = sesProject;
                AddReference(vclProject, "Eco.Vcl.dll");
                AddReference(vclProject, "Elrevia.VclDbRtl.dll");

                vclFormModule = CreateTemplateDfmModule(vclProject, "VclFormTemplate", vclFormUnitName, OTACreatorTypes.sForm, true, vclFormClassName, false);
            }

            IOTAModule ecoSpaceModule = null;
            // The EcoSpace unit and licenses.licx are added only when an EcoSpace project exists.
            if (sesProject != null) {
                ecoSpaceModule = CreateTemplateModule(sesProject, "EcoSpaceTemplate", ecoSpaceUnitName, OTACreatorTypes.sWinForm);
                IOTAModule ecoSpaceResourceModule = CreateTemplateModule(sesProject, "licenses.licx", "licenses.licx", OTACreatorTypes.sText);
            }

            if (f.AddModel) {
                // Adds the model unit and its resource, named after the package, for example
                // Package_1.ecopkg.
                IOTAModule emModule = CreateTemplateModule(emProject, "PackageTemplate", pModelUnitName, OTACreatorTypes.sText);
                IOTAModule emResourceModule = CreateTemplateModule(emProject, "PackageTemplate.ecopkg", pkgName + ".ecopkg", OTACreatorTypes.sText);
            }

            if (f.UsePMP) {
                // The provider unit always goes into psProject, which is either the remote server
                // or the shared project.
                IOTAModule pmProviderModule = CreateTemplateModule(psProject, "PersistenceMapperProviderTemplate", pmProviderUnitName, OTACreatorTypes.sText);

                if (f.UseRemotePMP) {
                    if (f.Server == ServerMode.Console) {
                    } else if (f.Server == ServerMode.VCL) {
                        IOTAModule psFormModule = CreateTemplateDfmModule(psProject, "PServerConsoleFormTemplateVCL", "MainFormUnit", OTACreatorTypes.sForm, true, "MainForm", false);
                        AddReference(psProject, "System.Runtime.Remoting.dll");
                        AddReference(psProject, "System.Runtime.Serialization.Formatters.Soap.dll");
                        AddReference(psProject, "Elrevia.Delphi.dll");
                        AddReference(psProject, "Elrevia.Vcl.dll");
                        AddReference(psProject, "Elrevia.VclRtl.dll");
                    } else if (f.Server == ServerMode.IIS) {
                        AddVariable("RegisterPServer", "true");
                        IOTAModule wcModule = CreateTemplateModule(psProject, "Web.config", "Web.config", OTACreatorTypes.sText);
                        if (aspProject != null) {
                            for (int i = aspProject.ModuleCount - 1; i > 0; i--) {
                                String filename = aspProject.GetModuleFileName(i);
                                if ((filename != null) && (filename.EndsWith("PServer\\Web.config")))
                                    aspProject.RemoveFile(filename);
                            }
                        }
                        psProject.ProjectOptions.SetOptionValue("OutputDir", "bin");
                        psProject.ProjectOptions.SetOptionValue("AspNetHostServer", "IIS");
                        psProject.ProjectOptions.SetOptionValue("AspNetIISVirtualDirectory", projectName);
                        psProject.ProjectOptions.SetOptionValue("AspNetUseHostServer", true);
                        psProject.ProjectOptions.SetOptionValue("AspNetLaunchBrowser", false);
                    } else if (f.Server == ServerMode.Service) {
                        // A Windows-service server gets the service and installer units.
                        IOTAModule psModule = CreateTemplateModule(psProject, "PersistenceService", "PersistenceService", OTACreatorTypes.sUnit, false);
                        IOTAModule psSerModule = CreateTemplateModule(psProject, "PersistenceServiceInstaller", "PersistenceServiceInstaller", OTACreatorTypes.sUnit, false);
                    }
                }
            }

            if (vclFormBackingModule != null)
                vclFormBackingModule.Show();
            if (vclFormModule != null)
                vclFormModule.Show();
            if (ecoSpaceModule != null)
                ecoSpaceModule.Show();

            // Each distinct project is saved once. A project that is the same object as sesProject
            // is skipped because it was saved just above.
            if (sesProject != null)
                sesProject.Save(false, true);
            if ((emProject != null) && (emProject != sesProject))
                emProject.Save(false, true);
            if ((aspProject != null) && (aspProject != sesProject))
                aspProject.Save(false, true);
            if ((vclProject != null) && (vclProject != sesProject))
                vclProject.Save(false, true);
            if ((psProject != null) && (psProject != sesProject))
                psProject.Save(false, true);

            // The VCL project is preferred over the ASP one as the active project. If neither
            // exists, the active project is left unchanged.
            if (vclProject != null)
                moduleServices.MainProjectGroup.ActiveProject = vclProject;
            else if (aspProject != null)
                moduleServices.MainProjectGroup.ActiveProject = aspProject;

            // A group that did not exist before and now holds more than one project gets the main
            // project's name, for example Project1.groupproj. Only then are all modules saved and
            // any collected errors shown as a warning.
            if ((groupCountBefore == 0) && (moduleServices.MainProjectGroup != null) && (moduleServices.MainProjectGroup.ProjectCount > 1)) {
                // rename main group
                moduleServices.MainProjectGroup.FileName = System.IO.Path.ChangeExtension(projectFileName, ".groupproj");
            }
            moduleServices.SaveAll();
            
            if (errors.Length > 0)
                MessageBox.Show(errors.ToString(), "Error in project wizard", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public void Destroyed()
        {
        }

	}
    
    /// <summary>
    /// C# variant. It has an empty package extension and no class name prefix, and it relies on the
    /// base class creator factory.
    /// </summary>
    public class EcoCSharpProjectWizard : EcoProjectWizard
    {
        public EcoCSharpProjectWizard() {
        }

        public override string Personality {
            get {
                return OTAIDEPersonalities.sCSharpPersonality;
            }
        }

        protected override string ProjectExtension {
            get {
                return "csproj";
            }
        }

        protected override string PackageExtension {
            get {
                return String.Empty;
            }
        }

        protected override string SourceExtension {
            get {
                return "cs";
            }
        }

        protected override string ClassNamePrefix {
            get {
               return String.Empty;
            }
        }

        protected override string Language {
            get {
                return "C#";
            }
        }

        public override IOTAGalleryCategory GalleryCategory {
            get {
                return EcoCategory;
            }
        }
    }

    /// <summary>
    /// Delphi for .NET variant. It uses a Delphi-specific project creator, dpr and dpk extensions,
    /// and a "T" class prefix.
    /// </summary>
    public class EcoDelphiProjectWizard : EcoProjectWizard {
        protected override IOTAProjectCreator CreateProject(string projectName, string projectFileName, string creatorType, string projectTemplate) {
            return new DelphiProjectCreator(projectName, projectFileName, Personality, templateManager, creatorType, projectTemplate);
        }

        public EcoDelphiProjectWizard() {
        }

        public override string Personality {
            get {
                return OTAIDEPersonalities.sDelphiDotNetPersonality;
            }
        }

        protected override string ProjectExtension {
            get {
                return "dpr";
            }
        }

        protected override string PackageExtension {
            get {
                return "dpk";
            }
        }

        protected override string SourceExtension {
            get {
                return "pas";
            }
        }

        protected override string ClassNamePrefix {
            get {
               return "T";
            }
        }

        protected override string Language {
            get {
                return "Delphi.Net";
            }
        }

        public override IOTAGalleryCategory GalleryCategory {
            get {
                return EcoCategory;
            }
        }

    }

}
