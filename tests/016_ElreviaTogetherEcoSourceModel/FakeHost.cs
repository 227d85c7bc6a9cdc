// A plain fake of the IDE host for the source-model test: a C# project whose units are kept as CodeDom trees,
// written to disk with the C# CodeDom provider, and a source model (SCI) rebuilt from the trees.
using System;
using System.Collections;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.IO;
using Elrevia.SCI;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Languages;

namespace Tests.Together
{
	// A property's type: setting its text edits the property in the tree, as the host edits the source.
	class DomTypeRef : SciReference
	{
		CodeMemberProperty mProp;
		public DomTypeRef(CodeMemberProperty p) { mProp = p; base.SetText(p.Type.BaseType); }
		public override void SetText(string text) { base.SetText(text); mProp.Type = new CodeTypeReference(text); }
	}

	class FakeModule : IOTAModule, IOTAModuleInfo
	{
		public string File;
		public FakeModule(string f) { File = f; }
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

	class FakeDomFile : IOTACodeDomFile
	{
		public FakeProject Project; public string File;
		public CodeObject GetDom() { return Project.Unit(File); }
		public void WriteDom(CodeObject dom, IOTACodeDomGeneratorOptions options)
		{
			Project.Units[File] = (CodeCompileUnit)dom;
			CodeGeneratorOptions o = new CodeGeneratorOptions();
			o.BracingStyle = options == null ? "C" : options.BracingStyle;
			o.BlankLinesBetweenMembers = options == null || options.BlankLinesBetweenMembers;
			o.IndentString = options == null ? "\t" : options.IndentString;
			using (StreamWriter w = new StreamWriter(File))
				new Microsoft.CSharp.CSharpCodeProvider().GenerateCodeFromCompileUnit((CodeCompileUnit)dom, w, o);
		}
	}

	class FakeProject : IOTAProject, IProject, IOTAProjectGroup, IOTAModuleServices, IOTAService, IServiceProvider
	{
		public string Path; public string Bin;
		public Hashtable Units = new Hashtable();   // file -> CodeCompileUnit
		public ArrayList Files = new ArrayList();
		public SciProject Sci = new SciProject();
		Hashtable classes = new Hashtable();        // qualified name -> SciClass, kept across syncs
		Hashtable members = new Hashtable();

		public FakeProject(string path, string bin)
		{
			Path = path; Bin = bin;
			Sci.Name = System.IO.Path.GetFileNameWithoutExtension(path);
			Sci.SetLanguage("csharp");
		}

		public CodeCompileUnit Unit(string file)
		{
			CodeCompileUnit u = (CodeCompileUnit)Units[file];
			if (u == null) Units[file] = u = new CodeCompileUnit();
			return u;
		}

		// IOTAProject
		public IOTAModule GetOwnerModule(int t) { return null; }
		public object GetService(Type t) { return t == typeof(IProject) ? this : t == typeof(IOTAModuleServices) ? this : t == typeof(IOTAService) ? (object)this : null; }
		public int ModuleCount { get { return Files.Count; } }
		public IOTAModuleInfo GetModuleInfo(int i) { return new FakeModule((string)Files[i]); }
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
		public IOTAModule OpenModule(string f) { return Units.ContainsKey(f) || System.IO.File.Exists(f) ? new FakeModule(f) : null; }
		public IOTAModule FindModule(string f) { return OpenModule(f); }
		public IOTAModule CreateModule(IOTACreator creator) { return null; }
		// IOTAService
		public string BinDirectory { get { return Bin; } }
		// IProject
		public IOTACodeDomFile GetDomFile(IOTAModule m) { return new FakeDomFile { Project = this, File = ((FakeModule)m).File }; }
		public SciProject GetSciProject() { return Sci; }

		/// <summary>Rebuilds the source model from the CodeDom trees, keeping the objects of elements that stay.</summary>
		public void SynchronizeModel()
		{
			Sci.RootNamespace.Namespaces.Clear();
			foreach (DictionaryEntry e in Units)
			{
				SciFile file = new SciFile { QualifiedName = (string)e.Key, Name = (string)e.Key };
				foreach (CodeNamespace ns in ((CodeCompileUnit)e.Value).Namespaces)
				{
					SciNamespace sns = null;
					foreach (SciNamespace n in Sci.RootNamespace.Namespaces) if (n.Name == ns.Name) sns = n;
					if (sns == null) { sns = new SciNamespace { Name = ns.Name, QualifiedName = ns.Name, SciProject = Sci }; Sci.RootNamespace.Namespaces.Add(sns); }
					foreach (CodeTypeDeclaration t in ns.Types)
						sns.Classes.Add(MakeClass(t, ns.Name + "." + t.Name, file, sns, null));
				}
			}
			// member types after all classes are known
			foreach (SciClass c in classes.Values)
				foreach (object o in c.Members)
					if (o is SciCompoundMember && ((SciCompoundMember)o).Type is SciReference)
					{
						SciReference r = (SciReference)((SciCompoundMember)o).Type;
						r.ReferencedElement = FindByName(r.GetText());
					}
		}

		SciClass FindByName(string name)
		{
			foreach (SciClass c in classes.Values) if (c.QualifiedName == name || c.Name == name) return c;
			return null;
		}

		SciClass MakeClass(CodeTypeDeclaration t, string qname, SciFile file, SciNamespace ns, SciClass outer)
		{
			SciClass c = (SciClass)classes[qname];
			if (c == null) { c = new SciClass(); classes[qname] = c; }
			c.Name = t.Name; c.QualifiedName = qname; c.ContainingFile = file; c.ContainingNamespace = ns;
			c.ContainingClass = outer; c.SciProject = Sci; c.Kind = SciElementKind.KIND_CLASS;
			c.Members.Clear(); c.Classes.Clear(); c.Inheritances.Clear();
			foreach (CodeTypeReference b in t.BaseTypes)
			{
				SciInheritance inh = new SciInheritance { Name = b.BaseType, SciProject = Sci };
				inh.ReferencedElement = FindByName(b.BaseType);
				c.Inheritances.Add(inh);
			}
			foreach (CodeTypeMember m in t.Members)
			{
				if (m is CodeTypeDeclaration)
				{
					c.Classes.Add(MakeClass((CodeTypeDeclaration)m, qname + "." + m.Name, file, ns, c));
					continue;
				}
				string key = qname + "::" + m.Name + "::" + m.GetType().Name;
				SciElement se = (SciElement)members[key];
				if (se == null)
				{
					if (m is CodeMemberMethod) se = new SciMethod();
					else if (m is CodeMemberProperty) se = new SciCompoundMember();
					else se = new SciMember();
					members[key] = se;
				}
				se.Name = m.Name; se.QualifiedName = qname + "." + m.Name; se.SciProject = Sci; se.ContainingClass = c; se.ContainingFile = file;
				if (m is CodeMemberProperty)
				{
					se.Kind = SciElementKind.KIND_PROPERTY;
					SciReference r = new DomTypeRef((CodeMemberProperty)m);
					((SciMember)se).Type = r;
				}
				else if (m is CodeMemberMethod) se.Kind = SciElementKind.KIND_METHOD;
				c.Members.Add(se);
			}
			return c;
		}
	}
}
