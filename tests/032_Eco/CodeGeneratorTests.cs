using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;
using System.ComponentModel.Design;
using System.IO;
using Eco.Ide;
using Eco.ModelLayer;
using Eco.ModelLayer.Bds;
using Eco.UmlRt;
using Xunit;

namespace Tests.ModelLayerCode
{
	// An in-memory IDE project for the code generator: files keep their CodeDOM and write it as C#.
	class MemFile : IIdeFile, IDomProvider
	{
		public string name; public string content; public CodeCompileUnit unit; public MemProject project;
		public string Name { get { return name; } set { name = value; } }
		public IDomProvider GetCodeDomProvider() { return this; }
		public IIdeProject GetOwningProject() { return project; }
		public IIdeComponent RootComponent { get { return null; } }
		public IDesignerHost DesignerHost { get { return null; } }
		public bool IsDesignable { get { return false; } }
		public bool DesignerActive { get { return false; } }
		public bool ShowDesigner() { return false; }
		public void CloseDesigner() { }
		public void Show() { }
		public void Show(int offset) { }
		public event EventHandler Closed;
		// No C# parser in the BCL: a new file's DOM is read from its default content (usings and
		// namespace); afterwards the DOM is kept in memory, and its text is written out.
		public CodeCompileUnit GetCodeDom()
		{
			// The text is read only on the first call. After that the DOM is the only source, and
			// later changes to content are ignored.
			if (unit == null)
			{
				unit = new CodeCompileUnit();
				CodeNamespace ns = new CodeNamespace();
				// Only namespace and using lines count, and the last namespace line wins.
				// Substring(10) drops "namespace ", so "namespace Demo" gives "Demo".
				foreach (string line in content.Split('\n'))
				{
					string l = line.Trim();
					if (l.StartsWith("namespace ")) ns.Name = l.Substring(10).Trim();
				}
				foreach (string line in content.Split('\n'))
				{
					string l = line.Trim();
					// Substring(6) drops "using " and TrimEnd removes the semicolon, so "using
					// System;" gives "System".
					if (l.StartsWith("using ")) ns.Imports.Add(new CodeNamespaceImport(l.Substring(6).TrimEnd(';')));
				}
				unit.Namespaces.Add(ns);
			}
			return unit;
		}
		public void WriteCodeDom()
		{
			StringWriter sw = new StringWriter();
			// The whole content is replaced from the DOM, and the text is brought in step with the
			// DOM only here.
			CodeDomProvider.CreateProvider("CSharp").GenerateCodeFromCompileUnit(unit, sw, new CodeGeneratorOptions());
			content = sw.ToString();
		}
	}

	class MemProject : IIdeProject
	{
		public ArrayList files = new ArrayList();
		/// <summary>
		/// The default namespace "Demo" is where the generated classes land. SpaceSource and the
		/// GetType("Demo.…") lookups depend on it.
		/// </summary>
		public string FileName { get { return @"C:\Proj\Demo.csproj"; } }
		public string DefaultNamespace { get { return "Demo"; } }
		public bool IsEcoProject { get { return true; } }
		public bool IsWinformProject { get { return false; } }
		/// <summary>
		/// A shallow copy, so a caller that adds files while it walks the result does not change
		/// the collection it is walking.
		/// </summary>
		public ICollection GetCodeFiles() { return (ArrayList)files.Clone(); }
		public ICollection GetReferredAssemblies() { return new ArrayList(); }
		public ITypeResolutionService GetTypeResolutionService() { return null; }
		/// <summary>
		/// The cast holds because files are only ever added through AddNewSourceFile, which creates
		/// a MemFile.
		/// </summary>
		public bool ContainsFile(string fileName) { foreach (MemFile f in files) if (f.name == fileName) return true; return false; }
		public bool ContainsEcopkgFile() { return false; }
		public IIdeFile AddNewSourceFile(string fileName, string content) { MemFile f = new MemFile(); f.name = fileName; f.content = content; f.project = this; files.Add(f); return f; }
		/// <summary>
		/// Text files become ordinary MemFiles too, so they also count in files and would break the
		/// Assert.Single checks.
		/// </summary>
		public IIdeFile AddNewTextFile(string fileName, string content) { return AddNewSourceFile(fileName, content); }
		public void AddReferencedAssembly(string assemblyName) { }
		public bool CompileProject() { return true; }
		public System.Collections.Generic.IList<Type> GetFilteredTypes(ITypeFilter filter) { return new Type[0]; }
		public event global::Eco.Ide.RenamedEventHandler FileRenamed;
		public event NamedEventHandler FileRemoved;
	}

	class MemModel : IModel
	{
		public MemProject project = new MemProject(); public EcoModelLayerSpace space; public TypeDictionary dict;
		public IIdeProject IdeProject { get { return project; } }
		public EcoModelLayerSpace Space { get { return space; } }
		public TypeDictionary Dictionary { get { return dict; } }
		public IEcoTypeSystem TypeSystem { get { return null; } }
		public bool NeedsRegen { get { return false; } }
		public bool IsRecentlyCompiled { get { return false; } }
		public void GenerateSource(bool forceAll) { }
		public bool Validate() { return true; }
		public void ShowSource(ModelElement modelElement) { }
		/// <summary>
		/// Every file counts as holding generated code, so the generator may write into any of
		/// them.
		/// </summary>
		public bool GetContainsEcoCode(IIdeFile ideFile) { return true; }
		public void SetContainsEcoCode(IIdeFile ideFile, bool value) { }
		public bool IsReadOnly(ModelElement modelElement) { return false; }
		public event EventHandler AfterCodeGen;
	}

	public class CodeGeneratorTests
	{
		/// <summary>
		/// This is compiled together with the generated source. It names CorePackage, so the
		/// model's package must have that name.
		/// </summary>
		const string SpaceSource = @"
namespace Demo {
	[Eco.UmlCodeAttributes.EcoSpace]
	[Eco.UmlCodeAttributes.EcoSpacePackage(typeof(CorePackage))]
	public class DemoEcoSpace : Eco.Handles.DefaultEcoSpace {
		static Eco.Services.ITypeSystemService typeSystem;
		protected override Eco.Services.ITypeSystemService GetTypeSystemProvider() {
			return typeSystem ?? (typeSystem = MakeTypeService(typeof(DemoEcoSpace)));
		}
	}
}";

		[Fact]
		public void ModelIsGeneratedAsCSharpSource()
		{
			TypeDictionary dict = new TypeDictionary();
			TypeDictionaryEntry text = new TypeDictionaryEntry("String", dict);
			text.Type = typeof(string);
			// The entry maps the model type "String" to System.String, which makes the attribute
			// come out as "public string Name".
			dict.AddType(text);
			MemModel model = new MemModel();
			model.dict = dict;
			model.space = new EcoModelLayerSpace(dict, null);
			model.space.Active = true;
			EcoModelLayerSpace s = model.space;
			Package pack = new Package(s);
			pack.Name = "CorePackage";
			Class person = new Class(s);
			person.Name = "Person";
			person.Package_ = pack;
			Class car = new Class(s);
			car.Name = "Car";
			car.Package_ = pack;
			global::Eco.ModelLayer.Attribute name = new global::Eco.ModelLayer.Attribute(s);
			name.Name = "Name";
			name.AttributeType = "String";
			name.Owner = person;
			Association owns = new Association(s);
			owns.Package_ = pack;
			AssociationEnd owner = new AssociationEnd(s);
			owner.Name = "Owner";
			owner.Association = owns;
			owner.Participant = person;
			// Owner sits at Person with 0..1, so Car gets a single Owner property. Cars sits at
			// Car with 0..*, so Person gets a Cars collection.
			owner.Multiplicity = "0..1";
			owner.IsNavigable = true;
			AssociationEnd cars = new AssociationEnd(s);
			cars.Name = "Cars";
			cars.Association = owns;
			cars.Participant = car;
			cars.Multiplicity = "0..*";
			cars.IsNavigable = true;

			new global::Eco.ModelLayer.Bds.CodeGenerator(model, TypeDictionary.CSharp).Generate(true, new object[] { pack }, new object[] { person, car }, new object[0], new object[] { owns }, model.project, false);
			// Assert.Single requires the generator to put the whole package into one file.
			string source = ((MemFile)Assert.Single(model.project.files)).content;
			Assert.Contains("class Person", source);
			Assert.Contains("public string Name", source);
			Assert.Contains("Cars", source);

			// The generated classes compile against the framework and make objects in an EcoSpace.
			CompilerParameters options = new CompilerParameters(new string[] { "System.dll", typeof(global::Eco.Handles.DefaultEcoSpace).Assembly.Location, typeof(Elrevia.Delphi.TUnitNameAttribute).Assembly.Location });
			options.GenerateInMemory = true;
			// Both sources are compiled into one in-memory assembly, because the space refers to
			// CorePackage from the generated code.
			CompilerResults built = CodeDomProvider.CreateProvider("CSharp").CompileAssemblyFromSource(options, source, SpaceSource);
			Assert.False(built.Errors.HasErrors);
			System.Reflection.Assembly demo = built.CompiledAssembly;
			global::Eco.Handles.DefaultEcoSpace space = (global::Eco.Handles.DefaultEcoSpace)Activator.CreateInstance(demo.GetType("Demo.DemoEcoSpace"));
			space.Active = true;
			object ann = Activator.CreateInstance(demo.GetType("Demo.Person"), space);
			demo.GetType("Demo.Person").GetProperty("Name").SetValue(ann, "Ann");
			object volvo = Activator.CreateInstance(demo.GetType("Demo.Car"), space);
			// Only Car.Owner is set. Person.Cars holding the car afterwards shows that the
			// association keeps both ends in step.
			demo.GetType("Demo.Car").GetProperty("Owner").SetValue(volvo, ann);
			// Reading through the object's IObject shows that the generated setter stored the
			// value in the space.
			Assert.Equal("Ann", ((global::Eco.ObjectRepresentation.IObjectProvider)ann).AsIObject().Properties["Name"].AsObject);
			Assert.Same(volvo, Assert.Single((IEnumerable)demo.GetType("Demo.Person").GetProperty("Cars").GetValue(ann)));
		}

		[Fact]
		public void UserCodeInAnAssociationEndsPropertySurvivesTheNextGeneration()
		{
			TypeDictionary dict = new TypeDictionary();
			MemModel model = new MemModel();
			model.dict = dict;
			model.space = new EcoModelLayerSpace(dict, null);
			model.space.Active = true;
			EcoModelLayerSpace s = model.space;
			Package pack = new Package(s);
			pack.Name = "CorePackage";
			Class person = new Class(s);
			person.Name = "Person";
			person.Package_ = pack;
			Class car = new Class(s);
			car.Name = "Car";
			car.Package_ = pack;
			Association owns = new Association(s);
			owns.Package_ = pack;
			AssociationEnd owner = new AssociationEnd(s);
			owner.Name = "Owner";
			owner.Association = owns;
			owner.Participant = person;
			owner.Multiplicity = "0..1";
			owner.IsNavigable = true;
			// HasUserCode marks the body of the Owner property as the user's, so regeneration must
			// not overwrite it.
			owner.HasUserCode = true;
			AssociationEnd cars = new AssociationEnd(s);
			cars.Name = "Cars";
			cars.Association = owns;
			cars.Participant = car;
			cars.Multiplicity = "0..*";
			cars.IsNavigable = true;
			global::Eco.ModelLayer.Bds.CodeGenerator generator = new global::Eco.ModelLayer.Bds.CodeGenerator(model, TypeDictionary.CSharp);
			generator.Generate(true, new object[] { pack }, new object[] { person, car }, new object[0], new object[] { owns }, model.project, false);
			MemFile file = (MemFile)Assert.Single(model.project.files);
			CodeMemberProperty ownerProperty = null;
			// This finds the Car.Owner property in the kept DOM. If it is missing, ownerProperty
			// stays null and the insert below throws.
			foreach (CodeNamespace ns in file.unit.Namespaces)
				foreach (CodeTypeDeclaration type in ns.Types)
					foreach (CodeTypeMember member in type.Members)
						if (type.Name == "Car" && member.Name == "Owner")
							ownerProperty = (CodeMemberProperty)member;
			// The edit goes into the DOM, because MemFile rereads nothing after the first
			// GetCodeDom and the generator sees only the DOM.
			ownerProperty.GetStatements.Insert(0, new CodeCommentStatement("the user's own line"));

			// the model is unchanged, so the next generation keeps the property's body
			generator.Generate(true, new object[] { pack }, new object[] { person, car }, new object[0], new object[] { owns }, model.project, false);
			// content still holds the first generation's text until this call writes the DOM out
			// again.
			file.WriteCodeDom();
			Assert.Contains("the user's own line", file.content);
		}

		[Fact]
		public void ADatabaseAssignedAttributeGetsNoSetterAndKeepsItsUserCode()
		{
			TypeDictionary dict = new TypeDictionary();
			TypeDictionaryEntry number = new TypeDictionaryEntry("Integer", dict);
			number.Type = typeof(int);
			dict.AddType(number);
			MemModel model = new MemModel();
			model.dict = dict;
			model.space = new EcoModelLayerSpace(dict, null);
			model.space.Active = true;
			EcoModelLayerSpace s = model.space;
			Package pack = new Package(s);
			pack.Name = "CorePackage";
			Class invoice = new Class(s);
			invoice.Name = "Invoice";
			invoice.Package_ = pack;
			global::Eco.ModelLayer.Attribute serial = new global::Eco.ModelLayer.Attribute(s);
			serial.Name = "Serial";
			serial.AttributeType = "Integer";
			serial.Owner = invoice;
			serial.HasUserCode = true;
			// The DbAssign save action makes the property read-only, hence the HasSet check below.
			serial.SetTaggedValue("Eco.SaveAction", "DbAssign");
			global::Eco.ModelLayer.Bds.CodeGenerator generator = new global::Eco.ModelLayer.Bds.CodeGenerator(model, TypeDictionary.CSharp);
			generator.Generate(true, new object[] { pack }, new object[] { invoice }, new object[0], new object[0], model.project, false);
			MemFile file = (MemFile)Assert.Single(model.project.files);
			CodeMemberProperty serialProperty = null;
			foreach (CodeNamespace ns in file.unit.Namespaces)
				foreach (CodeTypeDeclaration type in ns.Types)
					foreach (CodeTypeMember member in type.Members)
						if (type.Name == "Invoice" && member.Name == "Serial")
							serialProperty = (CodeMemberProperty)member;
			Assert.False(serialProperty.HasSet);
			serialProperty.GetStatements.Insert(0, new CodeCommentStatement("the user's own line"));

			// the model is unchanged, so the next generation keeps the property's body
			generator.Generate(true, new object[] { pack }, new object[] { invoice }, new object[0], new object[0], model.project, false);
			file.WriteCodeDom();
			Assert.Contains("the user's own line", file.content);
		}

		[Fact]
		public void AMethodWhoseTypesChangedFromAListIsWrittenWithTheNewTypes()
		{
			TypeDictionary dict = new TypeDictionary();
			TypeDictionaryEntry text = new TypeDictionaryEntry("String", dict);
			text.Type = typeof(string);
			dict.AddType(text);
			MemModel model = new MemModel();
			model.dict = dict;
			model.space = new EcoModelLayerSpace(dict, null);
			model.space.Active = true;
			EcoModelLayerSpace s = model.space;
			Package pack = new Package(s);
			pack.Name = "CorePackage";
			Class person = new Class(s);
			person.Name = "Person";
			person.Package_ = pack;
			Method title = new Method(s);
			title.Name = "Title";
			title.Owner = person;
			Parameter result = new Parameter(s);
			result.SetParameterType("String");
			// The return parameter needs only a type. "String" maps to System.String through the
			// dictionary.
			title.ReturnParameter = result;
			Parameter prefix = new Parameter(s);
			prefix.Name = "prefix";
			prefix.SetParameterType("String");
			// Setting BehavioralFeature attaches prefix to the method as its first parameter,
			// which the edit below reaches as Parameters[0].
			prefix.BehavioralFeature = title;
			global::Eco.ModelLayer.Bds.CodeGenerator generator = new global::Eco.ModelLayer.Bds.CodeGenerator(model, TypeDictionary.CSharp);
			generator.Generate(true, new object[] { pack }, new object[] { person }, new object[0], new object[0], model.project, false);
			MemFile file = (MemFile)Assert.Single(model.project.files);
			// the code as it stood while the method took and returned a list of persons
			foreach (CodeNamespace ns in file.unit.Namespaces)
				foreach (CodeTypeDeclaration type in ns.Types)
					foreach (CodeTypeMember member in type.Members)
						if (type.Name == "Person" && member.Name == "Title")
						{
							((CodeMemberMethod)member).ReturnType = new CodeTypeReference("IList", new CodeTypeReference("Person"));
							((CodeMemberMethod)member).Parameters[0].Type = new CodeTypeReference("IList", new CodeTypeReference("Person"));
						}

			// The model says string, so regeneration must replace the list types now in the DOM
			// with the model's types.
			generator.Generate(true, new object[] { pack }, new object[] { person }, new object[0], new object[0], model.project, false);
			file.WriteCodeDom();
			Assert.Contains("public string Title(string prefix)", file.content);
		}

		[Fact]
		public void ASubclassReadsAndWritesItsInheritedMembersByIndex()
		{
			TypeDictionary dict = new TypeDictionary();
			TypeDictionaryEntry text = new TypeDictionaryEntry("String", dict);
			text.Type = typeof(string);
			dict.AddType(text);
			MemModel model = new MemModel();
			model.dict = dict;
			model.space = new EcoModelLayerSpace(dict, null);
			model.space.Active = true;
			EcoModelLayerSpace s = model.space;
			Package pack = new Package(s);
			pack.Name = "CorePackage";
			Class person = new Class(s);
			person.Name = "Person";
			person.Package_ = pack;
			Class employee = new Class(s);
			employee.Name = "Employee";
			employee.Package_ = pack;
			// Employee inherits Name from Person, so it reaches it only through the inherited
			// index.
			employee.Superclass = person;
			// user code on the attribute: its internal property is reached by index
			global::Eco.ModelLayer.Attribute name = new global::Eco.ModelLayer.Attribute(s);
			name.Name = "Name";
			name.AttributeType = "String";
			name.Owner = person;
			name.HasUserCode = true;

			new global::Eco.ModelLayer.Bds.CodeGenerator(model, TypeDictionary.CSharp).Generate(true, new object[] { pack }, new object[] { person, employee }, new object[0], new object[0], model.project, false);
			string source = ((MemFile)Assert.Single(model.project.files)).content;
			CompilerParameters options = new CompilerParameters(new string[] { "System.dll", typeof(global::Eco.Handles.DefaultEcoSpace).Assembly.Location, typeof(Elrevia.Delphi.TUnitNameAttribute).Assembly.Location });
			options.GenerateInMemory = true;
			CompilerResults built = CodeDomProvider.CreateProvider("CSharp").CompileAssemblyFromSource(options, source, SpaceSource);
			Assert.False(built.Errors.HasErrors);
			System.Reflection.Assembly demo = built.CompiledAssembly;
			global::Eco.Handles.DefaultEcoSpace space = (global::Eco.Handles.DefaultEcoSpace)Activator.CreateInstance(demo.GetType("Demo.DemoEcoSpace"));
			space.Active = true;
			Type employeeType = demo.GetType("Demo.Employee");
			object bob = Activator.CreateInstance(employeeType, space);
			// "+" is reflection's separator for a nested type. The index is declared on Person and
			// used as is on the Employee object.
			int index = (int)demo.GetType("Demo.Person+Eco_LoopbackIndices").GetField("Name").GetValue(null);

			// These are the accessors of the MemberByIndex indexer. Writing by index and then
			// reading through Name shows that both reach the same value.
			employeeType.GetMethod("set_MemberByIndex").Invoke(bob, new object[] { index, "Bob" });
			Assert.Equal("Bob", employeeType.GetProperty("Name").GetValue(bob));
			Assert.Equal("Bob", employeeType.GetMethod("get_MemberByIndex").Invoke(bob, new object[] { index }));
		}
	}
}
