using Eco.Handles;
using Eco.ObjectRepresentation;
using Eco.Services;
using Eco.UmlRt;
using Tests.Eco.Demo;
using Xunit;

namespace Tests.Eco
{
    public class HandleVariableTests
    {
        private static IObjectInstance NewPerson(IEcoServiceProvider space, string name)
        {
            IClass person = (IClass)((ITypeSystemService)space.GetEcoService(typeof(ITypeSystemService))).TypeSystem.GetClassifierByName("Person");
            IObjectInstance o = ((IObjectFactoryService)space.GetEcoService(typeof(IObjectFactoryService))).CreateNewObject(person);
            o.Properties["Name"].AsObject = name;
            return o;
        }

        /// <summary>
        /// StaticValueTypeName gives the handle its type even when it holds no element, as the root
        /// does.
        /// </summary>
        private static ReferenceHandle Holding(DemoSpace space, IElement element)
        {
            ReferenceHandle handle = new ReferenceHandle();
            handle.EcoSpace = space;
            handle.StaticValueTypeName = "Person";
            handle.SetElement(element);
            return handle;
        }

        private static OclVariables Who(ReferenceHandle handle)
        {
            OclVariables variables = new OclVariables();
            variables.OclVariableCollection.Add(new OclVariable("who", handle));
            return variables;
        }

        [Fact]
        public void ARootedHandleFollowsTheVariablesItIsGiven()
        {
            DemoSpace space = new DemoSpace();
            space.Active = true;
            ReferenceHandle ann = Holding(space, NewPerson(space, "Ann"));
            ReferenceHandle bob = Holding(space, NewPerson(space, "Bob"));
            // The root holds nothing, so the expression reaches its object only through the
            // variable who.
            ReferenceHandle root = Holding(space, null);
            ExpressionHandle name = new ExpressionHandle();
            name.RootHandle = root;
            name.Variables = Who(ann);
            name.Expression = "who.Name";
            Assert.Equal("Ann", name.Element.AsObject);

            // Other variables given to the handle after it was used, then a new expression.
            name.Variables = Who(bob);
            name.Expression = "who.Name.toUpper";
            Assert.Equal("BOB", name.Element.AsObject);
        }
    }
}
