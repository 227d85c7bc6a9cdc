// Stand-in for the modelling host's project as the ECO source model and diagram module call it: the IDE host's
// project, module and CodeDom services (Elrevia.Studio.ToolsAPI), the project's language service
// (Elrevia.Studio.Languages.IProject) over the source model of stubs/SCI, and the project's element in the host's
// model. One C# project; its units are CodeDom trees written to files in its folder. Plain state, no editor.
using System;
using System.Collections;
using System.CodeDom;
using System.CodeDom.Compiler;
using Elrevia.SCI;
using Elrevia.Studio.Languages;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.OpenAPI3.IDECore.Project
{
	/// <summary>A unit of the project.</summary>
	public class HostModule : IOTAModule, IOTAModuleInfo
	{
		public string File;

		public HostModule(string f) { File = f; }

		public IOTAModule GetOwnerModule(int t) { return null; }
		public string ClassName { get { return ""; } }
		public string FileName { get { return File; } set { File = value; } }
		// members of a module the source model does not use
		public int OwnerModuleCount { get { return 0; } }
		public IOTAEditor CurrentEditor { get { return null; } }
		public void MarkModified() { }
		public bool Save(bool changeName, bool forceSave) { return true; }
		public event EventHandler BeforeSave;
		public event EventHandler Renamed;
		public IOTAModule OpenModule() { return this; }
		public object GetService(Type t) { return null; }
		public void Show() { }
		public void ShowFileName(string f) { }
		public int ModuleFileCount { get { return 0; } }
		public IOTAEditor ModuleFileEditors(int i) { return null; }
		public bool Close(bool force) { return true; }
		public event EventHandler Closed;
	}

	/// <summary>A unit's CodeDom tree; writing it writes the unit's file.</summary>
	public class HostDomFile : IOTACodeDomFile
	{
		public CodeDomSciProject Sci; public string File;

		public CodeObject GetDom() { return Sci.Unit(File); }

		public void WriteDom(CodeObject dom, IOTACodeDomGeneratorOptions options)
		{
			Sci.Units[File] = (CodeCompileUnit)dom;
			CodeGeneratorOptions o = new CodeGeneratorOptions();
			o.BracingStyle = options == null ? "C" : options.BracingStyle;
			o.BlankLinesBetweenMembers = options == null || options.BlankLinesBetweenMembers;
			o.IndentString = options == null ? "\t" : options.IndentString;
			Sci.Write(File, o);
		}
	}

	/// <summary>The one open project: it is the host's project group, module services and general services as well.</summary>
	public class HostProject : IOTAProject, IProject, IOTAProjectGroup, IOTAModuleServices, IOTAService, IServiceProvider
	{
		public string Path; public string Bin;
		public ArrayList Files = new ArrayList();
		public CodeDomSciProject Sci;

		/// <summary>The project's element in the host's model, bound to its source model.</summary>
		public Entity Element;

		public HostProject(string path, string bin)
		{
			Path = path; Bin = bin;
			Sci = new CodeDomSciProject(System.IO.Path.GetFileNameWithoutExtension(path));
			Element = ModelAccess.getInstance().createElement(new UniqueNameDescriptor("Project", Sci.Name), null, false);
			Elrevia.Together.Model3.EcoHelper.EcoHelperImpl.BindSourceObject(Element, Sci);
		}

		// IOTAProject
		public IOTAModule GetOwnerModule(int t) { return null; }
		public object GetService(Type t) { return t == typeof(IProject) ? this : t == typeof(IOTAModuleServices) ? this : t == typeof(IOTAService) ? (object)this : null; }
		public int ModuleCount { get { return Files.Count; } }
		public IOTAModuleInfo GetModuleInfo(int i) { return new HostModule((string)Files[i]); }
		public string FileName { get { return Path; } set { Path = value; } }
		public string Personality { get { return OTAIDEPersonalities.sCSharpPersonality; } }
		public void AddFile(string f) { if (!Files.Contains(f)) Files.Add(f); }
		// members of a project the source model does not use
		public int OwnerModuleCount { get { return 0; } }
		public IOTAEditor CurrentEditor { get { return null; } }
		public void MarkModified() { }
		public bool Save(bool changeName, bool forceSave) { return true; }
		public event EventHandler BeforeSave;
		public void Show() { }
		public void ShowFileName(string f) { }
		public int ModuleFileCount { get { return 0; } }
		public IOTAEditor ModuleFileEditors(int i) { return null; }
		public bool Close(bool force) { return true; }
		public event EventHandler Closed;
		public event EventHandler Renamed;
		public string GetModuleFileName(int i) { return (string)Files[i]; }
		public void Rename(string oldFile, string newFile) { }
		public void RemoveFile(string f) { Files.Remove(f); }
		public void AddFile(string f, string backing) { AddFile(f); }
		public event ModuleAddedRemovedEventHandler ModuleAdded;
		public event ModuleAddedRemovedEventHandler ModuleRemoved;
		public event ModuleRenamedEventHandler ModuleRenamed;
		public IOTAProjectOptions ProjectOptions { get { return null; } }
		public IOTAProjectBuilder ProjectBuilder { get { return null; } }
		public IOTAProject ActiveProject { get { return this; } set { } }
		public bool SaveAll() { return true; }
		public bool CloseAll() { return true; }
		public string RootDirectory { get { return Bin; } }
		public event BeforeCompileHandler BeforeCompile;
		public event AfterCompileHandler AfterCompile;
		public event FileNotificationHandler FileNotification;
		// IOTAProjectGroup
		public int ProjectCount { get { return 1; } }
		public IOTAProject this[int i] { get { return this; } }
		// IOTAModuleServices
		public IOTAModule CurrentModule { get { return null; } }
		public IOTAProjectGroup MainProjectGroup { get { return this; } }
		public IOTAModule OpenModule(string f) { return Sci.Units.ContainsKey(f) || System.IO.File.Exists(f) ? new HostModule(f) : null; }
		public IOTAModule FindModule(string f) { return OpenModule(f); }
		public IOTAModule CreateModule(IOTACreator creator) { return null; }
		// IOTAService
		public string BinDirectory { get { return Bin; } }
		// IProject
		public IOTACodeDomFile GetDomFile(IOTAModule m) { return new HostDomFile { Sci = Sci, File = ((HostModule)m).File }; }
		public SciProject GetSciProject() { return Sci; }
		public void SynchronizeModel() { Sci.Synchronize(); }
	}
}
