using Eco.ObjectRepresentation;
using Eco.Services;
using Eco.UmlRt;
using Eco.Vcl;
using Tests.Eco.Demo;
using Xunit;

namespace Tests.Vcl
{
    public class HandleDataSetTests
    {
        [Fact]
        public void ExpressionHandleIsADataSetOverTheObjects()
        {
            DemoSpace space = new DemoSpace();
            // The space is activated before its factory service creates the Person, and before any
            // handle is wired to it.
            space.Active = true;
            IClass person = (IClass)space.TypeSystem.GetClassifierByName("Person");
            IObjectInstance ann = ((IObjectFactoryService)space.GetEcoService(typeof(IObjectFactoryService))).CreateNewObject(person);
            ann.Properties["Name"].AsObject = "Ann";

            TReferenceHandle root = new TReferenceHandle(null);
            root.EcoSpace = space;
            TExpressionHandle people = new TExpressionHandle(null);
            people.RootHandle = root;
            people.RootMode = TRootMode.rmElement;
            people.Expression = "Person.allInstances";
            // Activation comes last, after root, mode and expression are all set, so the handle
            // opens with its full configuration.
            people.Active = true;
            Assert.Equal(1, people.RecordCount);
            people.First();
            Assert.Equal("Ann", people.FieldByName("Name").AsString);

            // Edit, assign and Post go through the dataset; the final assert checks that the
            // change reached the object itself and not just the record buffer.
            people.Edit();
            people.FieldByName("Name").AsString = "Annie";
            people.Post();
            Assert.Equal("Annie", ann.Properties["Name"].AsObject);
        }
    }
}
