using Eco.ModelLayer.Design;
using Eco.ObjectRepresentation;
using Eco.Services;
using Eco.UmlRt;
using MelviLio.Eco4Modeler.Support;
using Xunit;

namespace Tests.ModelerSupport
{
    public class ModelerSupportTests
    {
        /// <summary>
        /// BigOrder inherits from Order, so it also gets the owner end of PersonOrder.
        /// </summary>
        private const string Model = @"<ecoModel triggerMethod='' expectedReturnType='Integer'>
  <classes>
    <class name='Person'><attributes><attribute name='Name' type='String' /></attributes></class>
    <class name='Order'><attributes><attribute name='Total' type='Double' /></attributes></class>
    <class name='BigOrder' parentclass='Order' />
  </classes>
  <associations>
    <association name='PersonOrder'>
      <associationend name='owner' multiplicity='0..1' isnavigable='true' targetclass='Person' />
      <associationend name='orders' multiplicity='0..*' isnavigable='true' targetclass='Order' />
    </association>
  </associations>
</ecoModel>";

        [Fact]
        public void ModelXmlBecomesARunnableTypeSystem()
        {
            // The converter is disposed at the end of the using block, so the type system is only
            // used inside it.
            using (XmlToModelSpaceConverter converter = new XmlToModelSpaceConverter(Model, null))
            {
                IEcoTypeSystem types = converter.TypeSystem;
                Assert.True(types.IsRunnable);
                Assert.Equal("Order", ((IClass)types.GetClassifierByName("BigOrder")).SuperClass.Name);

                // The space is built directly from the converted type system.
                PrototypeEcoSpace space = new PrototypeEcoSpace(types);
                space.Active = true;
                IObjectFactoryService factory = (IObjectFactoryService)space.GetEcoService(typeof(IObjectFactoryService));
                IObjectInstance ann = factory.CreateNewObject((IClass)types.GetClassifierByName("Person"));
                ann.Properties["Name"].AsObject = "Ann";
                // The link is set from the order side through the inherited owner end, and it must
                // still show up in Ann's orders, which gives a size of 1.
                factory.CreateNewObject((IClass)types.GetClassifierByName("BigOrder")).Properties["owner"].AsObject = ann;
                IOclService ocl = (IOclService)space.GetEcoService(typeof(IOclService));
                Assert.Equal(1, ocl.Evaluate("Person.allInstances->first.orders->size").AsObject);
            }
        }

        [Fact]
        public void ThePersistentFlagOfAnAttributeIsKept()
        {
            const string model = @"<ecoModel triggerMethod='' expectedReturnType='Integer'>
  <classes>
    <class name='Person'><attributes><attribute name='Name' type='String' persistent='true' /><attribute name='Nick' type='String' persistent='false' /></attributes></class>
  </classes>
</ecoModel>";
            using (XmlToModelSpaceConverter converter = new XmlToModelSpaceConverter(model, null))
            {
                IStructuralFeatureCollection features = ((IClass)converter.TypeSystem.GetClassifierByName("Person")).AllStructuralFeatures;
                // persistent="false" must survive the conversion and not be replaced by the true
                // of the other attribute.
                Assert.True(features.GetItemByName("Name").Persistent);
                Assert.False(features.GetItemByName("Nick").Persistent);
            }
        }
    }
}
