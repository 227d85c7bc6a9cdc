// Stand-in for the IDE host's projects: a project file that lists the project's files, its assembly references,
// its options and the add-ins' sections; the files are on disk beside it. A project file in `.dpr` or `.dpk`
// is source, so its list is kept in a .bdsproj file beside it. Building compiles a C# project's units.
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Elrevia.Studio.ToolsAPI;

namespace IdeHost
{
	public class HostProject : HostModule, IOTAProject, IOTAProjectOptions, IOTAProjectBuilder, IOTADotNetProject, IOTAReferences
	{
		private readonly List<HostModule> files = new List<HostModule>();
		private readonly List<HostReference> references = new List<HostReference>();
		private readonly Dictionary<string, object> options = new Dictionary<string, object>();
		/// <summary>The add-ins' sections of the project file, by name.</summary>
		internal readonly Dictionary<string, string> Sections = new Dictionary<string, string>();
		private string personality;
		/// <summary>The assembly the last build made, loaded into the host.</summary>
		internal System.Reflection.Assembly Output;

		public HostProject(string fileName, string personality)
			: base(fileName)
		{
			this.personality = personality ?? PersonalityOf(fileName);
		}

		private static string PersonalityOf(string fileName)
		{
			return Path.GetExtension(fileName).ToLowerInvariant() == ".csproj" ? OTAIDEPersonalities.sCSharpPersonality : OTAIDEPersonalities.sDelphiDotNetPersonality;
		}

		/// <summary>The file the host keeps the project's list in.</summary>
		private string DataFile
		{
			get { return DataFileOf(FileName); }
		}

		internal static string DataFileOf(string fileName)
		{
			string ext = Path.GetExtension(fileName).ToLowerInvariant();
			return ext == ".dpr" || ext == ".dpk" ? Path.ChangeExtension(fileName, ".bdsproj") : fileName;
		}

		private string Dir
		{
			get { return Path.GetDirectoryName(FileName); }
		}

		/// <summary>Reads the project's list from its file.</summary>
		public void Load()
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(DataFile);
			XmlElement root = doc.DocumentElement;
			if (root.HasAttribute("Personality"))
				personality = root.GetAttribute("Personality");
			foreach (XmlElement e in root.ChildNodes.OfType<XmlElement>())
			{
				string name = e.GetAttribute("Name");
				switch (e.Name)
				{
					case "File":
						HostModule file = new HostModule(Path.Combine(Dir, name));
						file.ClassName = e.GetAttribute("Class");
						AddModule(file);
						break;
					case "Reference":
						references.Add(new HostReference(e.GetAttribute("Path")));
						break;
					case "Option":
						options[name] = e.GetAttribute("Value");
						break;
					case "Section":
						Sections[name] = e.InnerText;
						break;
				}
			}
		}

		public override bool Save(bool ChangeName, bool ForceSave)
		{
			base.Save(ChangeName, ForceSave);
			Host.Storage.Saving(this);
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("Project");
			root.SetAttribute("Personality", personality);
			doc.AppendChild(root);
			foreach (HostModule file in files)
				if (file.ClassName.Length > 0)
					Add(root, "File", "Name", Relative(file.FileName)).SetAttribute("Class", file.ClassName);
				else
					Add(root, "File", "Name", Relative(file.FileName));
			foreach (HostReference reference in references)
				Add(root, "Reference", "Path", reference.Given);
			foreach (KeyValuePair<string, object> option in options)
				Add(root, "Option", "Name", option.Key).SetAttribute("Value", Convert.ToString(option.Value));
			foreach (KeyValuePair<string, string> section in Sections)
				Add(root, "Section", "Name", section.Key).InnerText = section.Value;
			Directory.CreateDirectory(Dir);
			doc.Save(DataFile);
			return true;
		}

		private static XmlElement Add(XmlElement parent, string name, string attribute, string value)
		{
			XmlElement e = parent.OwnerDocument.CreateElement(name);
			e.SetAttribute(attribute, value);
			parent.AppendChild(e);
			return e;
		}

		private string Relative(string fileName)
		{
			string dir = Dir + Path.DirectorySeparatorChar;
			return fileName.StartsWith(dir, StringComparison.OrdinalIgnoreCase) ? fileName.Substring(dir.Length) : fileName;
		}

		public override IOTAModule GetOwnerModule(int Index)
		{
			return null;
		}

		public override int OwnerModuleCount
		{
			get { return 0; }
		}

		public override object GetService(Type serviceType)
		{
			if (serviceType == typeof(IOTADotNetProject))
				return this;
			if (serviceType == typeof(System.ComponentModel.Design.ITypeResolutionService))
				return new HostTypeResolution(this);
			return null;
		}

		public override bool Close(bool ForceClosed)
		{
			Host.Storage.Closing(this);
			Host.Group.Remove(this);
			return base.Close(ForceClosed);
		}

		public string Personality
		{
			get { return personality; }
		}

		public IList<HostModule> Files
		{
			get { return files; }
		}

		public int ModuleCount
		{
			get { return files.Count; }
		}

		public IOTAModuleInfo GetModuleInfo(int Index)
		{
			return files[Index];
		}

		public string GetModuleFileName(int Index)
		{
			return files[Index].FileName;
		}

		internal HostModule Find(string fileName)
		{
			string full = Path.GetFullPath(fileName);
			return files.Find(delegate(HostModule m) { return string.Equals(m.FileName, full, StringComparison.OrdinalIgnoreCase); });
		}

		internal void AddModule(HostModule module)
		{
			if (Find(module.FileName) != null)
				return;
			module.Owner = this;
			files.Add(module);
			if (ModuleAdded != null)
				ModuleAdded(this, new ModuleAddedRemovedEventArgs(module.FileName));
			Host.Window.RefreshProjects();
		}

		public void AddFile(string fileName)
		{
			HostModule module = Host.Modules.FindOpen(fileName) ?? new HostModule(fileName);
			AddModule(module);
		}

		public void AddFile(string FileName, string BackingFileName)
		{
			AddFile(FileName);
			AddFile(BackingFileName);
		}

		public void RemoveFile(string FileName)
		{
			HostModule module = Find(FileName);
			if (module == null)
				return;
			files.Remove(module);
			if (ModuleRemoved != null)
				ModuleRemoved(this, new ModuleAddedRemovedEventArgs(module.FileName));
			Host.Window.RefreshProjects();
		}

		public void Rename(string OldFileName, string NewFileName)
		{
			HostModule module = Find(OldFileName);
			if (module == null)
				return;
			string old = module.FileName;
			module.FileName = NewFileName;
			if (ModuleRenamed != null)
				ModuleRenamed(this, new ModuleRenamedEventArgs(old, module.FileName));
			Host.Window.RefreshProjects();
		}

		public event ModuleAddedRemovedEventHandler ModuleAdded;
		public event ModuleAddedRemovedEventHandler ModuleRemoved;
		public event ModuleRenamedEventHandler ModuleRenamed;

		// options
		public IOTAProjectOptions ProjectOptions
		{
			get { return this; }
		}

		public object GetOptionValue(string ValueName)
		{
			object value;
			if (options.TryGetValue(ValueName, out value))
				return value;
			return ValueName == "DefaultNamespace" ? Path.GetFileNameWithoutExtension(FileName) : null;
		}

		public void SetOptionValue(string ValueName, object Value)
		{
			options[ValueName] = Value;
		}

		// references
		public IOTAReferences References
		{
			get { return this; }
		}

		public int Count
		{
			get { return references.Count; }
		}

		public IOTAReference this[int Index]
		{
			get { return references[Index]; }
		}

		public void AddReference(string FileName)
		{
			if (!references.Exists(delegate(HostReference r) { return string.Equals(r.Given, FileName, StringComparison.OrdinalIgnoreCase); }))
				references.Add(new HostReference(FileName));
		}

		// building
		public IOTAProjectBuilder ProjectBuilder
		{
			get { return this; }
		}

		public bool BuildProject(OTACompileMode CompileMode, bool Wait)
		{
			return BuildProject(CompileMode, Wait, true);
		}

		/// <summary>Compiles the project's C# units into its assembly; errors go to the message view. No Delphi compiler is here.</summary>
		public bool BuildProject(OTACompileMode CompileMode, bool Wait, bool ClearMessages)
		{
			Host.Ide.RaiseBeforeCompile(this);
			bool succeeded = false;
			if (personality != OTAIDEPersonalities.sCSharpPersonality)
				Host.Messages.Build("No compiler for " + personality + " here");
			else
			{
				CompilerParameters parameters = new CompilerParameters();
				parameters.OutputAssembly = Path.ChangeExtension(FileName, ".dll");
				foreach (string reference in references.Select(r => r.Path).Distinct())
					parameters.ReferencedAssemblies.Add(reference);
				List<string> sources = new List<string>();
				foreach (HostModule file in files)
					if (file.FileName.EndsWith(".cs", StringComparison.OrdinalIgnoreCase))
						sources.Add(file.FileName);
				CompilerResults results = CodeDomProvider.CreateProvider("CSharp").CompileAssemblyFromFile(parameters, sources.ToArray());
				foreach (CompilerError error in results.Errors)
					Host.Messages.Build(error.ToString());
				succeeded = !results.Errors.HasErrors;
				// the host's designers find the project's types in its built assembly
				if (succeeded)
					Output = System.Reflection.Assembly.Load(File.ReadAllBytes(parameters.OutputAssembly));
			}
			Host.Ide.RaiseAfterCompile(this, succeeded);
			return succeeded;
		}
	}

	/// <summary>An assembly a project refers to, by its path.</summary>
	public class HostReference : IOTAReference
	{
		private readonly string path;

		public HostReference(string path)
		{
			this.path = path;
		}

		public string Name
		{
			get { return System.IO.Path.GetFileNameWithoutExtension(path); }
		}

		/// <summary>The reference as the project file names it.</summary>
		internal string Given
		{
			get { return path; }
		}

		/// <summary>
		/// The assembly's file. The host finds a bare name in the base library's folder (whatever its case), else
		/// among the framework's assemblies, which are all one here: Parts.
		/// </summary>
		public string Path
		{
			get
			{
				if (System.IO.Path.IsPathRooted(path))
					return path;
				string library = Directory.GetFiles(System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory()).FirstOrDefault(f => string.Equals(System.IO.Path.GetFileName(f), path, StringComparison.OrdinalIgnoreCase));
				return library ?? typeof(Eco.Handles.EcoSpace).Assembly.Location;
			}
		}
	}

	/// <summary>Types by name from the project's references and the loaded assemblies.</summary>
	internal class HostTypeResolution : System.ComponentModel.Design.ITypeResolutionService
	{
		private readonly HostProject project;

		public HostTypeResolution(HostProject project)
		{
			this.project = project;
		}

		public System.Reflection.Assembly GetAssembly(System.Reflection.AssemblyName name)
		{
			return GetAssembly(name, false);
		}

		public System.Reflection.Assembly GetAssembly(System.Reflection.AssemblyName name, bool throwOnError)
		{
			return System.Reflection.Assembly.Load(name);
		}

		public string GetPathOfAssembly(System.Reflection.AssemblyName name)
		{
			return GetAssembly(name).Location;
		}

		public Type GetType(string name)
		{
			return GetType(name, false, false);
		}

		public Type GetType(string name, bool throwOnError)
		{
			return GetType(name, throwOnError, false);
		}

		public Type GetType(string name, bool throwOnError, bool ignoreCase)
		{
			Type built = project.Output == null ? null : project.Output.GetType(name, false, ignoreCase);
			if (built != null)
				return built;
			foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name, false, ignoreCase);
				if (t != null)
					return t;
			}
			if (throwOnError)
				throw new TypeLoadException(name);
			return null;
		}

		public void ReferenceAssembly(System.Reflection.AssemblyName name)
		{
			project.AddReference(name.Name + ".dll");
		}
	}
}
