using System.Collections.Generic;
using Eco.Handles;
using Eco.Services;
using Eco.UmlCodeAttributes;

namespace Tests.Eco.Demo
{
    // The README's example model: two classes and an association, declared with the framework's attributes,
    // with members derived by OCL.
    [UmlElement("Package")] public class DemoPackage { }
    [UmlElement("Association")] public class PersonCar { }

    [UmlElement]
    [UmlTaggedValue("OptimisticLocking", "ModifiedMembers")]
    public class Person
    {
        [UmlElement] public string Name { get; set; }
        [UmlElement] public int Age { get; set; }
        [UmlElement("AssociationEnd")]
        [UmlMetaAttribute("association", typeof(PersonCar), Index = 1)]
        [UmlMetaAttribute("multiplicity", "0..*")]
        public IList<Car> Cars { get; set; }
        [UmlElement] [UmlTaggedValue("DerivationOCL", "Cars->size")] public int CarCount { get { return 0; } }
    }

    [UmlElement]
    public class Car
    {
        [UmlElement] public string Make { get; set; }
        [UmlElement("AssociationEnd")]
        [UmlMetaAttribute("association", typeof(PersonCar), Index = 0)]
        [UmlMetaAttribute("multiplicity", "0..1")]
        public Person Owner { get; set; }
        [UmlElement] [UmlTaggedValue("DerivationOCL", "Owner.Name")] public string OwnerName { get { return null; } }
        [UmlElement("AssociationEnd")]
        [UmlMetaAttribute("multiplicity", "0..*")]
        [UmlTaggedValue("DerivationOCL", "Owner.Cars->excluding(self)")]
        public IList<Car> OtherCars { get { return null; } }
    }

    [EcoSpace]
    [EcoSpacePackage(typeof(DemoPackage))]
    public class DemoSpace : DefaultEcoSpace
    {
        private static ITypeSystemService typeSystem;

        protected override ITypeSystemService GetTypeSystemProvider()
        {
            if (typeSystem == null)
                typeSystem = MakeTypeService(typeof(DemoSpace));
            return typeSystem;
        }
    }

}

namespace Tests.Eco.Bad
{
    // A model with a slip: a multiplicity that is no multiplicity.
    [UmlElement("Package")] public class BadPackage { }
    [UmlElement("Association")] public class BadLink { }

    [UmlElement]
    public class Node
    {
        [UmlElement("AssociationEnd")]
        [UmlMetaAttribute("association", typeof(BadLink), Index = 0)]
        [UmlMetaAttribute("multiplicity", "many")]
        public Node Parent { get; set; }
        [UmlElement("AssociationEnd")]
        [UmlMetaAttribute("association", typeof(BadLink), Index = 1)]
        public IList<Node> Children { get; set; }
    }

    [EcoSpace]
    [EcoSpacePackage(typeof(BadPackage))]
    public class BadSpace : DefaultEcoSpace { }
}

namespace Tests.Eco.Dance
{
    // A one-to-one link: both ends are single.
    [UmlElement("Package")] public class DancePackage { }
    [UmlElement("Association")] public class Pairing { }

    [UmlElement]
    public class Dancer
    {
        [UmlElement("AssociationEnd")]
        [UmlMetaAttribute("association", typeof(Pairing), Index = 0)]
        [UmlMetaAttribute("multiplicity", "0..1")]
        public Dancer Lead { get; set; }
        [UmlElement("AssociationEnd")]
        [UmlMetaAttribute("association", typeof(Pairing), Index = 1)]
        [UmlMetaAttribute("multiplicity", "0..1")]
        public Dancer Follower { get; set; }
    }

    [EcoSpace]
    [EcoSpacePackage(typeof(DancePackage))]
    public class DanceSpace : DefaultEcoSpace
    {
        protected override ITypeSystemService GetTypeSystemProvider() { return MakeTypeService(typeof(DanceSpace)); }
    }
}
