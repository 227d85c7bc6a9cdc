using System.Collections.Generic;
using Eco.Handles;
using Eco.ObjectRepresentation;
using Eco.Services;
using Eco.UmlCodeAttributes;
using Eco.UmlRt;
using ValvoTix.EcoExtensions.Validation;
using Xunit;
using IConstraint = ValvoTix.EcoExtensions.Validation.IConstraint;

namespace Tests.Constrained
{
    /// <summary>
    /// This class only names the package; EcoSpacePackage below points at it to pull in Person and
    /// Draft.
    /// </summary>
    [UmlElement("Package")] public class ConstrainedPackage { }

    [UmlElement]
    [UmlMetaAttribute("constraint", "AgeNotNegative: Age >= 0")]
    [UmlMetaAttribute("constraint", "AgeBelow150: Age < 150")]
    public class Person
    {
        [UmlElement] public int Age { get; set; }
    }

    /// <summary>
    /// This rule has a name but nothing after the colon, so it has no expression to check.
    /// </summary>
    [UmlElement]
    [UmlMetaAttribute("constraint", "Unfinished:")]
    public class Draft
    {
        [UmlElement] public int Age { get; set; }
    }

    [EcoSpace]
    [EcoSpacePackage(typeof(ConstrainedPackage))]
    public class ConstrainedSpace : DefaultEcoSpace
    {
        private static ITypeSystemService typeSystem;

        protected override ITypeSystemService GetTypeSystemProvider()
        {
            // The type system is built once and kept in a static field, so every space these tests
            // create shares it.
            return typeSystem ?? (typeSystem = MakeTypeService(typeof(ConstrainedSpace)));
        }
    }

    public class ConstraintTests
    {
        [Fact]
        public void TheModelsConstraintsAreCheckedOnAnObject()
        {
            ConstrainedSpace space = new ConstrainedSpace();
            space.Active = true;
            IClass person = (IClass)space.TypeSystem.GetClassifierByName("Person");
            IObjectInstance bob = ((IObjectFactoryService)space.GetEcoService(typeof(IObjectFactoryService))).CreateNewObject(person);
            // An age of -1 breaks AgeNotNegative but still satisfies AgeBelow150, so the two
            // results must differ.
            bob.Properties["Age"].AsObject = -1;

            List<IConstraint> constraints = new List<IConstraint>();
            new ModeledConstraintProvider().GetConstraintsForObject(bob, constraints);
            // Each name is the text before the colon, and the constraints come back in the order
            // the attributes are declared.
            Assert.Equal(new[] { "AgeNotNegative", "AgeBelow150" }, constraints.ConvertAll(c => c.Name).ToArray());
            Assert.False(constraints[0].IsValid);
            Assert.True(constraints[1].IsValid);
        }

        [Fact]
        public void ARuleWithoutABodyIsYieldedWhenAHandlerListens()
        {
            ConstrainedSpace space = new ConstrainedSpace();
            space.Active = true;
            IClass draft = (IClass)space.TypeSystem.GetClassifierByName("Draft");
            IObjectInstance sketch = ((IObjectFactoryService)space.GetEcoService(typeof(IObjectFactoryService))).CreateNewObject(draft);

            ModeledConstraintProvider provider = new ModeledConstraintProvider();
            // The handler does nothing, but it has to be attached for the rule without a body to
            // be yielded at all.
            provider.CreateConstraint += delegate(object sender, CreateConstraintArgs e) { };
            List<IConstraint> constraints = new List<IConstraint>();
            provider.GetConstraintsForObject(sketch, constraints);
            Assert.Equal(new[] { "Unfinished" }, constraints.ConvertAll(c => c.Name).ToArray());
        }
    }
}
