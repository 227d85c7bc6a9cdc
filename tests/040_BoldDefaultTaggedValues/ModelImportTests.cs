using System.Linq;
using BoldTaggedValueImporter;
using Eco.ModelLayer;
using Eco.ObjectRepresentation;
using EcoRoseLink;
using ObjectTreeSync;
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
        public void AModelOfTheImportServerIsImportedIntoTheModelLayer()
        {
            RoseModel model = new RoseModel();
            RoseCategory shop = model.RootCategory.AddCategory("Shop");
            RoseClass person = shop.AddClass("Person");
            RoseClass customer = shop.AddClass("Customer");
            customer.AddSuperclass(person);
            RoseAttribute name = customer.AddAttribute("Name", "String", "");
            name.OverrideProperty("Eco", "ColumnName", "CUST_NAME");
            customer.AddOperation("Total", "Double").AddParameter("var rate", "Double");
            RoseClass order = shop.AddClass("Order");
            RoseAssociation placed = shop.AddAssociation("Placed", customer, "customer", order, "orders");
            placed.Role1.Cardinality = "1";
            placed.Role2.Cardinality = "0..*";
            model.SaveAs("shop-import.mdl");

            EcoModelLayerSpace space = NewSpace();
            TEcoRoseLink link = new TEcoRoseLink();
            link.FileName = "shop-import.mdl";
            link.ClassNamePrefix = "T";
            Assert.True(link.ImportModel(space));

            Package top = Assert.Single(space.TopLevelPackages);
            Package shopPackage = (Package)Assert.Single(top.OwnedElement);
            Assert.Equal("Shop", shopPackage.Name);
            Class tCustomer = shopPackage.OwnedElement.OfType<Class>().Single(c => c.Name == "TCustomer");
            Assert.Equal("TPerson", tCustomer.Superclass.Name);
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

        private static Package AddPackage(EcoModelLayerSpace space, string id, string name)
        {
            Package p = new Package(space);
            p.id = id;
            p.Name = name;
            return p;
        }

        private static Class AddClass(Package package, string id, string name)
        {
            Class c = new Class(package.AsIObject().ServiceProvider);
            c.id = id;
            c.Name = name;
            c.Package_ = package;
            return c;
        }

        [Fact]
        public void ObjectTreeSyncMergesTheSourceModelIntoTheTarget()
        {
            EcoModelLayerSpace source = NewSpace();
            Package sourceShop = AddPackage(source, "p1", "Shop");
            Class sourceCustomer = AddClass(sourceShop, "c1", "Customer");
            AddClass(sourceShop, "c3", "Order");
            EcoModelLayerSpace target = NewSpace();
            Package targetShop = AddPackage(target, "p1", "Shop");
            Class targetCustomer = AddClass(targetShop, "c1", "Client");
            Class gone = AddClass(targetShop, "c2", "Invoice");

            IObjectList sourceRoots = (IObjectList)source.Ocl.Evaluate("Package.allInstances->select(p|p.Package_->isEmpty)");
            IObjectList targetRoots = (IObjectList)target.Ocl.Evaluate("Package.allInstances->select(p|p.Package_->isEmpty)");
            new TObjectTreeSync().SyncTrees(sourceRoots, targetRoots, source, target);

            Assert.Equal("Customer", targetCustomer.Name);
            Assert.True(gone.AsIObject().Deleted);
            Assert.Equal(new[] { "Customer", "Order" }, targetShop.OwnedElement.OfType<Class>().Select(c => c.Name).OrderBy(n => n).ToArray());
        }
    }
}
