using System.Collections.Generic;
using Eco.Handles;
using Eco.Services;
using Eco.UmlCodeAttributes;

namespace Tests.Eco.Evolved
{
    // The example model after a change: Person's Age removed, an Email and a class Garage added.
    [UmlElement("Package")] public class DemoPackage { }
    [UmlElement("Association")] public class PersonCar { }

    [UmlElement]
    public class Person
    {
        [UmlElement] public string Name { get; set; }
        [UmlElement] public string Email { get; set; }
        /// <summary>
        /// Person.Cars and Car.Owner are the two ends of PersonCar, told apart by Index.
        /// </summary>
        [UmlElement("AssociationEnd")]
        [UmlMetaAttribute("association", typeof(PersonCar), Index = 1)]
        [UmlMetaAttribute("multiplicity", "0..*")]
        public IList<Car> Cars { get; set; }
    }

    [UmlElement]
    public class Car
    {
        [UmlElement] public string Make { get; set; }
        [UmlElement("AssociationEnd")]
        [UmlMetaAttribute("association", typeof(PersonCar), Index = 0)]
        [UmlMetaAttribute("multiplicity", "0..1")]
        public Person Owner { get; set; }
    }

    [UmlElement]
    public class Garage
    {
        [UmlElement] public string Name { get; set; }
    }

    [EcoSpace]
    [EcoSpacePackage(typeof(DemoPackage))]
    public class EvolvedSpace : DefaultEcoSpace
    {
        /// <summary>
        /// Cached in a static field, so the type system is built once per process and shared by
        /// every EvolvedSpace the tests open.
        /// </summary>
        private static ITypeSystemService typeSystem;

        protected override ITypeSystemService GetTypeSystemProvider()
        {
            if (typeSystem == null)
                typeSystem = MakeTypeService(typeof(EvolvedSpace));
            return typeSystem;
        }
    }
}
