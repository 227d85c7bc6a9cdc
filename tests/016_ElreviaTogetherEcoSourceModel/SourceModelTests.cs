using System.CodeDom.Compiler;
using System.IO;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.EcoSourceModel;
using Xunit;

namespace Tests.Together
{
    public class SourceModelTests
    {
        [Fact]
        public void ModelBuiltInCodeIsWrittenAsSource()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "EcoTaggedValues.xml"), "<TagDefinitions><MetaClasses/></TagDefinitions>");
            HostProject host = new HostProject(Path.Combine(dir, "Shop.bdsproj"), dir);
            System.IServiceProvider savedHost = ElreviaIDE.Services;
            ElreviaIDE.Services = host;

            EcoModel model = new EcoModel(host.Sci, delegate(EcoElement e) { });
            EcoPackage package = model.AddNewPackage();
            EcoClass customer = package.AddNewClass();
            EcoClass order = package.AddNewClass();
            customer.AddNewAttribute();
            package.AddNewAssociation(customer, order).SupplierEnd.Multiplicity = "0..*";
            model.ProcessChanges(true, new System.Collections.ArrayList(), new System.Collections.ArrayList());

            string source = File.ReadAllText(Assert.Single(Directory.GetFiles(dir, "*.cs")));
            Assert.Contains("class " + package.Name, source);
            Assert.Contains("typeof(" + customer.Name + ")", source);
            Assert.Contains("\"multiplicity\", \"0..*\"", source);
            // The region markers and the single end's accessors are written as code.
            Assert.Contains("#region ECO generated code", source);
            Assert.Contains("#endregion", source);
            Assert.Matches("public " + order.Name + " " + order.Name + @"\s*\{\s*get\s*\{[^}]*return this\._" + order.Name + @";\s*\}\s*set", source);
            // The written source compiles against the framework.
            CompilerParameters options = new CompilerParameters(new string[] { "System.dll", typeof(global::Eco.Handles.DefaultEcoSpace).Assembly.Location, typeof(Elrevia.Delphi.TUnitNameAttribute).Assembly.Location });
            options.GenerateInMemory = true;
            CompilerResults built = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(options, source);
            Assert.False(built.Errors.HasErrors);
            ElreviaIDE.Services = savedHost;
        }

        [Fact]
        public void NoPackageUnitIsMadeWhenNoProjectBearsTheModelsName()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "EcoTaggedValues.xml"), "<TagDefinitions><MetaClasses/></TagDefinitions>");
            HostProject host = new HostProject(Path.Combine(dir, "Shop.bdsproj"), dir);
            System.IServiceProvider savedHost = ElreviaIDE.Services;
            ElreviaIDE.Services = host;
            try
            {
                EcoModel model = new EcoModel(host.Sci, delegate(EcoElement e) { });
                EcoPackage package = model.AddNewPackage();
                // The project file now has another name than the project's source model.
                host.FileName = Path.Combine(dir, "Store.bdsproj");
                Assert.Null(model.AddNewPackage());
                Assert.Null(package.AddNewPackage());
                Assert.Single(Directory.GetFiles(dir, "*.cs"));
            }
            finally
            {
                ElreviaIDE.Services = savedHost;
            }
        }

        [Fact]
        public void TaggedValueDefinitionsWithACommentAmongThemAreRead()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "EcoTaggedValues.xml"), "<TagDefinitions><MetaClasses><Class><!-- mapping -->"
                + "<Tag tag=\"Shop.Note\" type=\"String\" default=\"\"/></Class></MetaClasses></TagDefinitions>");
            System.IServiceProvider savedHost = ElreviaIDE.Services;
            ElreviaIDE.Services = new HostProject(Path.Combine(dir, "Shop.bdsproj"), dir);
            try
            {
                TaggedValueDefinition tag = (TaggedValueDefinition)new DefaultTaggedValues().GetDefinitions("Class")["Shop.Note"];
                Assert.Equal("String", tag.Type);
            }
            finally
            {
                ElreviaIDE.Services = savedHost;
            }
        }
    }
}
