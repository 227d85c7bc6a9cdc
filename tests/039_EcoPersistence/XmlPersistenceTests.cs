using System;
using System.IO;
using Eco.ObjectRepresentation;
using Eco.Services;
using Eco.UmlRt;
using Tests.Eco.Demo;
using Xunit;

namespace Tests.Eco
{
    public class XmlPersistenceTests
    {
        private static IObjectInstance New(IEcoServiceProvider space, string className)
        {
            IClass type = (IClass)((ITypeSystemService)space.GetEcoService(typeof(ITypeSystemService))).TypeSystem.GetClassifierByName(className);
            return ((IObjectFactoryService)space.GetEcoService(typeof(IObjectFactoryService))).CreateNewObject(type);
        }

        private static DemoSpace Open(string file)
        {
            global::Eco.Persistence.PersistenceMapperXml mapper = new global::Eco.Persistence.PersistenceMapperXml();
            // Every space opened on the same file reads what the previous one wrote.
            mapper.FileName = file;
            DemoSpace space = new DemoSpace();
            space.PersistenceMapper = mapper;
            space.Active = true;
            return space;
        }

        [Fact]
        public void ObjectsAreSavedToXmlAndLoadedIntoANewSpace()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            DemoSpace first = Open(file);
            IObjectInstance ann = New(first, "Person");
            ann.Properties["Name"].AsObject = "Ann";
            ann.Properties["Age"].AsObject = 40;
            foreach (string make in new[] { "Volvo", "Saab" })
            {
                IObjectInstance car = New(first, "Car");
                car.Properties["Make"].AsObject = make;
                car.Properties["Owner"].AsObject = ann;
            }
            IDirtyListService dirty = (IDirtyListService)first.GetEcoService(typeof(IDirtyListService));
            ((IPersistenceService)first.GetEcoService(typeof(IPersistenceService))).UpdateDatabaseWithList(dirty.AllDirtyObjects());
            Assert.False(dirty.HasDirtyObjects());
            // Deactivated before the second space opens the same file.
            first.Active = false;

            DemoSpace second = Open(file);
            IOclService ocl = (IOclService)second.GetEcoService(typeof(IOclService));
            Assert.Equal(40, ocl.Evaluate(null, "Person.allInstances->first.Age").AsObject);
            Assert.Equal("Ann", ocl.Evaluate(null, "Car.allInstances->first.Owner.Name").AsObject);
            // Both cars were given Ann as Owner, so her Cars end holds 2.
            Assert.Equal(2, ocl.Evaluate(null, "Person.allInstances->first.Cars->size").AsObject);
            second.Active = false;
            // The file is deleted only when all assertions pass.
            File.Delete(file);
        }
    }
}
