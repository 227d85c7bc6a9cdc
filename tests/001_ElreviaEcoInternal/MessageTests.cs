using System.Collections.Generic;
using System.Collections.Specialized;
using Eco.Handles;
using Eco.UmlCodeAttributes;
using Xunit;

namespace Tests.Eco.Shelves
{
    // A user's model with a slip: an end of many whose list holds the wrong class.
    [UmlElement("Package")] public class ShelfPackage { }
    [UmlElement("Association")] public class ShelfBooks { }

    [UmlElement]
    public class Book
    {
        [UmlElement] public string Title { get; set; }
        [UmlElement("AssociationEnd")]
        [UmlMetaAttribute("association", typeof(ShelfBooks), Index = 0)]
        [UmlMetaAttribute("multiplicity", "0..1")]
        public Shelf Shelf { get; set; }
    }

    [UmlElement]
    public class Shelf
    {
        [UmlElement("AssociationEnd")]
        [UmlMetaAttribute("association", typeof(ShelfBooks), Index = 1)]
        [UmlMetaAttribute("multiplicity", "0..*")]
        public IList<Shelf> Items { get; set; }
    }

    [EcoSpace]
    [EcoSpacePackage(typeof(ShelfPackage))]
    public class ShelfSpace : DefaultEcoSpace { }

}

namespace Tests.Eco.Tags
{
    // A model whose constraint uses a member its class lacks.
    [UmlElement("Package")] public class TagPackage { }

    [UmlElement]
    [UmlMetaAttribute("constraint", "Label.size > 0")]
    public class Tag
    {
        [UmlElement] public string Name { get; set; }
    }

    [EcoSpace]
    [EcoSpacePackage(typeof(TagPackage))]
    public class TagSpace : DefaultEcoSpace { }
}

namespace Tests.Eco.Shelves
{

    public class MessageTests
    {
        [Fact]
        public void ModelAndOclErrorsSayWhatIsWrongWhere()
        {
            // ValidateModel adds one message per problem. Each check reads only the first message,
            // which has the form "Class.Member: text".
            StringCollection errors = new StringCollection();
            Assert.False(new global::Eco.EcoServiceProvider(typeof(ShelfSpace)).ValidateModel(errors, null));
            // The opposite end, Book.Shelf, makes Items an end that must hold Book objects.
            // IList`1 is the runtime name of the generic list.
            Assert.Equal("Shelf.Items: Error: The association end Items is of type IList`1, which cannot hold Book", errors[0]);

            errors.Clear();
            Assert.False(new global::Eco.EcoServiceProvider(typeof(Tests.Eco.Tags.TagSpace)).ValidateModel(errors, null));
            // The constraint has no name of its own, so it is reported as Tag_Constraint1. The 0
            // is the position where Label starts in "Label.size > 0".
            Assert.Equal("Tag.Tag_Constraint1: 0: Unknown member: Label: Label.size > 0", errors[0]);
        }
    }
}
