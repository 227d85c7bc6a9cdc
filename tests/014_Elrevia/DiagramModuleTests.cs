using System.Collections;
using System.IO;
using Elrevia.SCI;
using Elrevia.Studio.Together;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Together.EcoDiagram;
using Elrevia.Together.EcoSourceModel;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Xunit;

namespace Tests.Together
{
    // The diagram module started as the host starts it (OnLoad once the source model is there), on a
    // project of the host's stand-in; its actions and inspector properties are those it registered.
    public class DiagramModuleTests : System.IDisposable
    {
        HostProject host;
        System.IServiceProvider savedHost;
        DiagramModule module;
        Entity project;

        public DiagramModuleTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "EcoTaggedValues.xml"), "<TagDefinitions><MetaClasses/></TagDefinitions>");
            host = new HostProject(Path.Combine(dir, "Shop.bdsproj"), dir);
            savedHost = ElreviaIDE.Services;
            ElreviaIDE.Services = host;
            SciModelAccess.Model = new SciModel();
            module = new DiagramModule();
            module.OnLoad();
            project = host.Element;
        }

        public void Dispose() { ElreviaIDE.Services = savedHost; }

        T Provider<T>(string type) { return (T)((ArrayList)module.ExtensionProviders[type])[((ArrayList)module.ExtensionProviders[type]).Count - 1]; }

        Entity Run(string action, IActionContext context)
        {
            Assert.True(Provider<BaseActionExtensionProvider>("Module.ExtType.Action").FindAction(action).Apply(context));
            return (Entity)context.CreatedElement;
        }

        EcoElement Eco(Element e) { return Elrevia.Together.EcoPerformers.EcoHelperImpl.FindEcoElement(e); }

        [Fact]
        public void DiagramActionsMakeAModelTheSourceModelReadsBack()
        {
            Entity package = Run("$diagram.class.tbx.create_package", new ActionContext(project, null));
            Entity customer = Run("$diagram.class.tbx.create_class", new ActionContext(package, null));
            Entity order = Run("$diagram.class.tbx.create_class", new ActionContext(package, null));
            Entity attribute = Run("$diagram.class.tbx.create_attribute", new ActionContext(customer, null));
            Run("diagram.class.tbx.create_association_link", new ActionContext(customer, order, "Class Diagram"));
            EcoModel.GetEcoModelForSciProject(host.Sci).ProcessChanges(true, new ArrayList(), new ArrayList());

            // The host parses the written sources again and reports the change; a new model reads them.
            host.SynchronizeModel();
            SciModelAccess.Model.OnChanged(host.Sci);
            EcoModel read = new EcoModel(host.Sci, delegate(EcoElement e) { });
            EcoClass c = read.FindClassByName(Eco(customer).Name, null);
            Assert.Equal(Eco(package).Name, c.Owner.Name);
            Assert.Contains(Eco(attribute).Name, Names(c.Attributes));
            Assert.Equal(Eco(order).Name, Assert.Single(Ends(c.AssociationEnds)));
        }

        [Fact]
        public void EditorsAndConvertersSetTaggedValuesStereotypeVisibilityAndAggregation()
        {
            Entity package = Run("$diagram.class.tbx.create_package", new ActionContext(project, null));
            Entity customer = Run("$diagram.class.tbx.create_class", new ActionContext(package, null));
            Entity order = Run("$diagram.class.tbx.create_class", new ActionContext(package, null));
            Entity link = Run("diagram.class.tbx.create_association_link", new ActionContext(customer, order, "Class Diagram"));
            PropertyExtensionProvider inspector = Provider<PropertyExtensionProvider>("Module.ExtType.Property");

            inspector.CreateProperty("property.Eco.TableName", customer).Value = "T_CUSTOMER";
            ComboBoxEditor deleteAction = (ComboBoxEditor)inspector.CreateProperty("property.Eco.DeleteAction", customer).Editor;
            inspector.CreateProperty("property.Eco.DeleteAction", customer).Value = deleteAction.ToValue("$EcoDeleteAction.Cascade");
            inspector.CreateProperty("property.Eco.Length", customer).Value = "ten";   // the integer editor refuses it
            EcoClass c = (EcoClass)Eco(customer);
            Assert.Equal("T_CUSTOMER", c.TaggedValues.GetTaggedValue("Eco.TableName"));
            Assert.Equal("Cascade", c.TaggedValues.GetTaggedValue("Eco.DeleteAction"));
            Assert.NotEqual("ten", c.TaggedValues.GetTaggedValue("Eco.Length"));

            var ends = inspector.CreateProperty("property.Eco.AssociationEnd1csharp", link).GetChildProperties();
            ends[3].Value = (string)new ClassStereotypeTypeConverter().GetStandardValues(null)[8];
            ends[4].Value = (string)new VisibilityTypeConverter().ConvertFrom("private");
            inspector.CreateProperty("property.Eco.Aggregation", link).Value = (string)new AggregationKindTypeConverter().ConvertFrom("composite");
            EcoAssociation a = (EcoAssociation)Eco(link);
            Assert.Equal("entity", a.ClientEnd.Stereotype);
            Assert.Equal("4", a.ClientEnd.Visibility);
            Assert.Equal(AggregationKind.Composite, a.SupplierEnd.Aggregation);
        }

        [Fact]
        public void PackageAndClassRenamedInTheDiagramAreRenamedInTheSource()
        {
            Entity package = Run("$diagram.class.tbx.create_package", new ActionContext(project, null));
            Entity keeper = Run("$diagram.class.tbx.create_class", new ActionContext(package, null));
            package.setPropertyValue("$name", "Aviary");
            keeper.setPropertyValue("$name", "Keeper");

            string source = File.ReadAllText(Assert.Single(Directory.GetFiles(Path.GetDirectoryName(host.Path), "*.cs")));
            Assert.Contains("public class Aviary", source);
            Assert.Contains("public class Keeper", source);
            Assert.Contains("typeof(Keeper)", source);
        }

        [Fact]
        public void ProcessingAgainWithoutAChangeKeepsOneEndAndItsAccessors()
        {
            Entity package = Run("$diagram.class.tbx.create_package", new ActionContext(project, null));
            Entity keeper = Run("$diagram.class.tbx.create_class", new ActionContext(package, null));
            Entity parrot = Run("$diagram.class.tbx.create_class", new ActionContext(package, null));
            Run("diagram.class.tbx.create_association_link", new ActionContext(keeper, parrot, "Class Diagram"));
            string accessor = Eco(parrot).Name + " _" + Eco(parrot).Name;
            // written with the end's property, before any further processing
            Assert.Contains(accessor, File.ReadAllText(Assert.Single(Directory.GetFiles(Path.GetDirectoryName(host.Path), "*.cs"))));
            EcoModel model = EcoModel.GetEcoModelForSciProject(host.Sci);
            model.ProcessChanges(true, new ArrayList(), new ArrayList());
            model.ProcessChanges(true, new ArrayList(), new ArrayList());

            Assert.Single(((EcoClass)Eco(keeper)).AssociationEnds);
            string source = File.ReadAllText(Assert.Single(Directory.GetFiles(Path.GetDirectoryName(host.Path), "*.cs")));
            Assert.NotEqual(-1, source.IndexOf(accessor));
            Assert.Equal(source.IndexOf(accessor), source.LastIndexOf(accessor));
        }

        [Fact]
        public void AnAttributeEditedWithAVisibilitySignKeepsItsNameAndDerivedMark()
        {
            Entity package = Run("$diagram.class.tbx.create_package", new ActionContext(project, null));
            Entity customer = Run("$diagram.class.tbx.create_class", new ActionContext(package, null));
            Entity attribute = Run("$diagram.class.tbx.create_attribute", new ActionContext(customer, null));
            Reference shown = new Reference { Entity = attribute };

            Elrevia.Together.EcoDiagram.Viewmap.AttributeTranslator.parseDisplayString("+count", shown, null);
            Assert.Equal("count", Eco(attribute).Name);
            Elrevia.Together.EcoDiagram.Viewmap.AttributeTranslator.parseDisplayString("/-total", shown, null);
            Assert.Equal("total", Eco(attribute).Name);
            Assert.Equal("/total", attribute.getPropertyValue("$name"));
        }

        [Fact]
        public void AnInitialValueDeletedFromTheAttributeTextIsRemoved()
        {
            Entity package = Run("$diagram.class.tbx.create_package", new ActionContext(project, null));
            Entity customer = Run("$diagram.class.tbx.create_class", new ActionContext(package, null));
            Entity attribute = Run("$diagram.class.tbx.create_attribute", new ActionContext(customer, null));
            Reference shown = new Reference { Entity = attribute };

            Elrevia.Together.EcoDiagram.Viewmap.AttributeTranslator.parseDisplayString("+count: int=5", shown, null);
            Assert.Equal("5", ((EcoAttribute)Eco(attribute)).InitialValue);
            Elrevia.Together.EcoDiagram.Viewmap.AttributeTranslator.parseDisplayString("+count: int", shown, null);
            Assert.Equal("", ((EcoAttribute)Eco(attribute)).InitialValue);
        }

        [Fact]
        public void AClassMadeOnAClassDiagramGoesIntoTheDiagramsPackage()
        {
            Entity package = Run("$diagram.class.tbx.create_package", new ActionContext(project, null));
            ReferenceCollection diagram = new ReferenceCollection { UniqueName = new UniqueNameDescriptor("Class Diagram", "Shop") };
            diagram.setParent(package);

            Entity customer = Elrevia.Together.OpenAPI3.Model.Utils.ModelActionHelper.Create(diagram, "EcoClass");
            Assert.NotNull(customer);
            Assert.Same(package, customer.getParent());
            Assert.Same(Eco(package), ((EcoClass)Eco(customer)).Owner);
        }

        [Fact]
        public void TheMultiLineEditorOpensOnABodyThatHasNoTextYet()
        {
            BodyDefinition body = new BodyDefinition { Body = null };
            EditorSite site = new EditorSite { Instance = body, PropertyDescriptor = System.ComponentModel.TypeDescriptor.GetProperties(body)["Body"] };

            object edited = new MultiLineEditor().EditValue(site, site, "draft");
            Assert.Equal("draft", site.Shown);
            Assert.Equal("draft", edited);
        }

        // The property grid around the editor: it hands over the instance and shows the drop-down.
        class EditorSite : System.ComponentModel.ITypeDescriptorContext, System.Windows.Forms.Design.IWindowsFormsEditorService
        {
            public string Shown;
            public object Instance { get; set; }
            public System.ComponentModel.PropertyDescriptor PropertyDescriptor { get; set; }
            public System.ComponentModel.IContainer Container { get { return null; } }
            public bool OnComponentChanging() { return true; }
            public void OnComponentChanged() { }
            public object GetService(System.Type type) { return type == typeof(System.Windows.Forms.Design.IWindowsFormsEditorService) ? this : null; }
            public void DropDownControl(System.Windows.Forms.Control control) { Shown = control.Text; }
            public void CloseDropDown() { }
            public System.Windows.Forms.DialogResult ShowDialog(System.Windows.Forms.Form dialog) { return System.Windows.Forms.DialogResult.Cancel; }
        }

        static System.Collections.Generic.List<string> Names(IEnumerable elements)
        {
            var res = new System.Collections.Generic.List<string>();
            foreach (EcoElement e in elements) res.Add(e.Name);
            return res;
        }

        static System.Collections.Generic.List<string> Ends(IEnumerable ends)
        {
            var res = new System.Collections.Generic.List<string>();
            foreach (EcoAssociationEnd e in ends) res.Add(e.OtherEndClass.Name);
            return res;
        }
    }
}
