using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BoldTaggedValueImporter;
using Eco.ModelLayer;
using Eco.ObjectRepresentation;
using EcoRoseLink;
using ObjectTreeSync;
using RoseImportForm;
using Rose98;
using UnBoldify;
using Xunit;
using Attribute = Eco.ModelLayer.Attribute;

namespace Tests.ModelImport
{
    public class ModelImportTests
    {
        private static EcoModelLayerSpace NewSpace()
        {
            EcoModelLayerSpace space = new EcoModelLayerSpace(new TypeDictionary(), null);
            space.Active = true;
            return space;
        }

        [Fact]
        public void BoldDefaultsAreAppliedToAModelElement()
        {
            EcoModelLayerSpace space = NewSpace();
            Class customer = new Class(space);
            RoseClass roseClass = new RoseClass("Customer");
            roseClass.OverrideProperty("Bold", "TableName", "CUSTOMERS");

            new TBoldTaggedValueImporter().ImportTaggedValues(roseClass, customer, false);

            Assert.Equal("CUSTOMERS", customer.GetTaggedValue("Bold.TableName"));
            Assert.Equal("Own", customer.GetTaggedValue("Bold.TableMapping"));
            Assert.Equal("False", customer.GetTaggedValue("Bold.Versioned"));
            Assert.Equal(9, customer.TaggedValue.Count);
        }

        [Fact]
        public void TheImportFormImportsAModelOfTheImportServerIntoTheModelLayer()
        {
            RoseModel model = new RoseModel();
            RoseCategory shop = model.RootCategory.AddCategory("Shop");
            RoseClass person = shop.AddClass("Person");
            RoseClass customer = shop.AddClass("Customer");
            customer.AddSuperclass(person);
            customer.OverrideProperty("Bold", "TableName", "CUSTOMERS");
            RoseAttribute name = customer.AddAttribute("Name", "String", "");
            name.OverrideProperty("Eco", "ColumnName", "CUST_NAME");
            customer.AddOperation("Total", "Double").AddParameter("var rate", "Double");
            RoseClass order = shop.AddClass("Order");
            RoseAssociation placed = shop.AddAssociation("Placed", customer, "customer", order, "orders");
            placed.Role1.Cardinality = "1";
            placed.Role2.Cardinality = "0..*";
            model.SaveAs("shop-import.mdl");

            EcoModelLayerSpace space = NewSpace();
            ImportThroughTheForm("shop-import.mdl", space);

            Package top = Assert.Single(space.TopLevelPackages);
            Package shopPackage = (Package)Assert.Single(top.OwnedElement);
            Assert.Equal("Shop", shopPackage.Name);
            Class tCustomer = shopPackage.OwnedElement.OfType<Class>().Single(c => c.Name == "TCustomer");
            Assert.Equal("TPerson", tCustomer.Superclass.Name);
            Assert.Equal("CUSTOMERS", tCustomer.GetTaggedValue("Eco.TableName"));
            Attribute tName = tCustomer.Feature.OfType<Attribute>().Single();
            Assert.Equal("String", tName.Type.Name);
            Assert.Equal("CUST_NAME", tName.GetTaggedValue("Eco.ColumnName"));
            Method total = tCustomer.Feature.OfType<Method>().Single();
            Assert.Equal(ParameterDirectionKind.InOut, total.Parameter.Single().Kind);
            Assert.Equal("rate", total.Parameter.Single().Name);
            Association assoc = shopPackage.OwnedElement.OfType<Association>().Single();
            Assert.Equal("TCustomer", assoc.AssociationEnd[0].Participant.Name);
            Assert.Equal("0..*", assoc.AssociationEnd[1].Multiplicity);
            Assert.Equal("orders", assoc.AssociationEnd[1].Name);
        }

        [Fact]
        public void TheImportFormTakesThePluginsDefaultMultiplicitiesAndRefusesAnEmptyOne()
        {
            int listeners = Trace.Listeners.Count;
            using (TRoseImportForm form = new TRoseImportForm())
            {
                Button import = (Button)typeof(TRoseImportForm).GetField("btnImport", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                form.DefaultMultiplicity = "0..1";
                form.DefaultMultiplicityForNonNavigable = "0..n";
                Assert.True(import.Enabled);
                form.DefaultMultiplicity = "";
                Assert.False(import.Enabled);
            }
            while (Trace.Listeners.Count > listeners)
                Trace.Listeners.RemoveAt(listeners);
        }

        [Fact]
        public void AModelFileTheServerCannotOpenFailsTheImport()
        {
            TEcoRoseLink link = new TEcoRoseLink();
            link.FileName = "missing.mdl";
            System.Exception e = Assert.ThrowsAny<System.Exception>(() => link.ImportModel(NewSpace()));
            Assert.Equal("Failed to open model missing.mdl", e.Message);
        }

        [Fact]
        public void UnBoldifyRewritesBoldNamesAndTags()
        {
            EcoModelLayerSpace space = NewSpace();
            Package package = new Package(space);
            package.Name = "Logical View";
            package.SetTaggedValue("Bold.ModelName", "Shop");
            Class customer = new Class(space);
            customer.Name = "Customer";
            customer.Package_ = package;
            Attribute name = new Attribute(space);
            name.Name = "Name";
            name.Owner = customer;
            name.SetTaggedValue("Bold.ColumnName", "CUST_NAME");
            name.SetTaggedValue("Bold.Length", "255");
            Method prepareDelete = new Method(space);
            prepareDelete.Name = "PrepareDelete";
            prepareDelete.Owner = customer;
            prepareDelete.SetTaggedValue("Bold.OperationKind", "Override");
            Method assign = new Method(space);
            assign.Name = "Assign";
            assign.Owner = customer;

            new TUnBoldify().ProcessModel(space);

            Assert.Equal("Shop", package.Name);
            Assert.Equal("", package.GetTaggedValue("Bold.ModelName"));
            Assert.Equal("CUST_NAME", name.GetTaggedValue("Eco.ColumnName"));
            Assert.Equal(0, name.TaggedValue.Count(t => t.Tag.StartsWith("Bold.")));
            Assert.Equal("", name.GetTaggedValue("Eco.Length"));
            Method method = customer.Feature.OfType<Method>().Single();
            Assert.Equal("PreDelete", method.Name);
            Assert.True(method.IsVirtual);
            Assert.False(method.IsOverride);
        }

        [Fact]
        public void UnBoldifyKeepsTheWholeBodyOfAConstraintThatHoldsAnEqualsSign()
        {
            EcoModelLayerSpace space = NewSpace();
            Class person = new Class(space);
            person.Name = "Person";
            person.SetTaggedValue("Bold.Constraints", "Adult=age >= 18\r\nNamed=name <> ''");

            new TUnBoldify().ProcessClass(person);

            Assert.Equal(new[] { "Adult", "Named" }, person.Constraint.Select(c => c.Name).ToArray());
            Assert.Equal(new[] { "age >= 18", "name <> ''" }, person.Constraint.Select(c => c.Body.Body).ToArray());
        }

        [Fact]
        public void UnBoldifySkipsAnEmptyLineBetweenConstraints()
        {
            EcoModelLayerSpace space = NewSpace();
            Class person = new Class(space);
            person.Name = "Person";
            person.SetTaggedValue("Bold.Constraints", "Adult=age >= 18\r\n\r\nNamed=name <> ''");

            new TUnBoldify().ProcessClass(person);

            Assert.Equal(new[] { "Adult", "Named" }, person.Constraint.Select(c => c.Name).ToArray());
        }

        [Fact]
        public void UnBoldifyCopiesAMethodWithItsParametersToEverySubclass()
        {
            EcoModelLayerSpace space = NewSpace();
            Class person = new Class(space);
            person.Name = "Person";
            Class customer = new Class(space);
            customer.Name = "Customer";
            customer.Superclass = person;
            Method total = new Method(space);
            total.Name = "Total";
            total.Owner = person;
            Parameter rate = new Parameter(space);
            rate.Name = "rate";
            total.Parameter.Add(rate);
            total.SetTaggedValue("Bold.OverrideInAllSubclasses", "True");

            new TUnBoldify().ProcessMethod(total);

            Method copy = customer.Feature.OfType<Method>().Single();
            Assert.Equal("rate", copy.Parameter.Single().Name);
            Assert.Equal("rate", total.Parameter.Single().Name);
        }

        /// <summary>As the loader registers the plug-in after its licence check, into the ECO menu the open ECO project shows.</summary>
        private static void RegisterRosePlugin()
        {
            Application.RaiseIdle(System.EventArgs.Empty);
            if (IdeHost.Host.Window.MainMenu.Item("mnuRoseImport") == null)
                RoseEcoSpaceDesignerPlugin.Units.RoseEcoSpaceDesignerPlugin.IDERegister();
        }

        [Fact]
        public void RoseImportOfASelectedProjectWithoutAModelOpensNothing()
        {
            string dir;
            IdeHost.HostProject eco = Tests.ModelService.ModelServiceSetup.OpenDemo(out dir);
            RegisterRosePlugin();
            string win32File = System.IO.Path.Combine(dir, "Win32.bdsproj");
            System.IO.File.WriteAllText(win32File, "<Project Personality=\"Delphi.Personality\" />");
            IdeHost.HostProject win32 = IdeHost.Host.OpenProject(win32File);
            IdeHost.Host.Group.ActiveProject = eco;
            IdeHost.Host.Window.ProjectManager.Select(win32);

            Tests.ModelService.ModelServiceSetup.ClickEcoMenu("mnuRoseImport");

            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is TRoseImportForm);
            win32.Close(true);
            eco.Close(true);
        }

        [Fact]
        public void RoseImportKeepsAnUncheckedIncludeSubpackagesForTheNextImport()
        {
            string dir;
            IdeHost.HostProject eco = Tests.ModelService.ModelServiceSetup.OpenDemo(out dir);
            RegisterRosePlugin();
            FieldInfo box = typeof(TRoseImportForm).GetField("cbIncludeSubPackages", BindingFlags.NonPublic | BindingFlags.Instance);
            int listeners = Trace.Listeners.Count;

            Tests.ModelService.ModelServiceSetup.ConfirmingDialogs<TRoseImportForm>(
                () => Tests.ModelService.ModelServiceSetup.ClickEcoMenu("mnuRoseImport"),
                form => ((CheckBox)box.GetValue(form)).Checked = false);
            bool? checkedAgain = null;
            Tests.ModelService.ModelServiceSetup.ConfirmingDialogs<TRoseImportForm>(
                () => Tests.ModelService.ModelServiceSetup.ClickEcoMenu("mnuRoseImport"),
                form => checkedAgain = ((CheckBox)box.GetValue(form)).Checked);

            while (Trace.Listeners.Count > listeners)
                Trace.Listeners.RemoveAt(listeners);
            eco.Close(true);
            Assert.False(checkedAgain.Value);
        }

        private static RoseModel ShopModel(out RoseClass customer)
        {
            RoseModel model = new RoseModel();
            RoseCategory shop = model.RootCategory.AddCategory("Shop");
            customer = shop.AddClass("Customer");
            customer.AddAttribute("Name", "String", "");
            customer.AddOperation("Total", "Double").AddParameter("rate", "Double");
            RoseClass order = shop.AddClass("Order");
            RoseAssociation placed = shop.AddAssociation("Placed", customer, "customer", order, "orders");
            placed.Role1.Cardinality = "1";
            placed.Role2.Cardinality = "0..*";
            return model;
        }

        private static void ImportThroughTheForm(string fileName, EcoModelLayerSpace space)
        {
            int listeners = Trace.Listeners.Count;
            using (TRoseImportForm form = new TRoseImportForm())
            {
                form.FileName = fileName;
                form.ClassNamePrefix = "T";
                form.ImportModel(form.FileName, space);
            }
            while (Trace.Listeners.Count > listeners)
                Trace.Listeners.RemoveAt(listeners);
        }

        [Fact]
        public void ObjectTreeSyncMergesAReimportedModelIntoTheTarget()
        {
            RoseClass customer;
            RoseModel model = ShopModel(out customer);
            model.SaveAs("shop-sync.mdl");
            EcoModelLayerSpace target = NewSpace();
            ImportThroughTheForm("shop-sync.mdl", target);
            Package shop = target.AllPackages.Single(p => p.Name == "Shop");
            Class tCustomer = shop.OwnedElement.OfType<Class>().Single(c => c.Name == "TCustomer");
            int customerTags = tCustomer.TaggedValue.Count;
            Class local = new Class(target);
            local.Name = "TLocal";
            local.Package_ = shop;

            customer.Name = "Client";
            customer.AddAttribute("Email", "String", "");
            ((RoseCategory)model.RootCategory.Categories.GetAt(1)).AddClass("Invoice");
            EcoModelLayerSpace source = NewSpace();
            ImportThroughTheForm("shop-sync.mdl", source);

            // As the import form merges a new import into the project's model.
            TObjectTreeSync sync = new TObjectTreeSync();
            sync.SyncTrees((IObjectList)source.Ocl.Evaluate("Datatype.allInstances"), (IObjectList)target.Ocl.Evaluate("Datatype.allInstances"), source, target);
            sync.SyncTrees((IObjectList)source.Ocl.Evaluate("Package.allInstances->select(p|p.Package_->isEmpty)"),
                (IObjectList)target.Ocl.Evaluate("Package.allInstances->select(p|p.Package_->isEmpty)"), source, target);

            Assert.Equal("TClient", tCustomer.Name);
            Assert.Equal(new[] { "Email", "Name" }, tCustomer.Feature.OfType<Attribute>().Select(a => a.Name).OrderBy(n => n).ToArray());
            Assert.Equal(customerTags, tCustomer.TaggedValue.Count);
            Assert.Equal("rate", tCustomer.Feature.OfType<Method>().Single().Parameter.Single().Name);
            Assert.True(local.AsIObject().Deleted);
            Assert.Equal(new[] { "TClient", "TInvoice", "TOrder" }, shop.OwnedElement.OfType<Class>().Select(c => c.Name).OrderBy(n => n).ToArray());
        }
    }
}
