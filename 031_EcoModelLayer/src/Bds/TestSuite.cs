/*
 * Builds a model step by step in the active project's model space and, after each step,
 * regenerates source and compiles the project. The constructor resolves the model service, the
 * active project and that project's model once, and every later step works on these three.
 * RunTests grows and edits the model in a fixed order: a package and class, a composite
 * association, renames, a subclass with an attribute, changed ends, an association class, a second
 * association, a package rename and a deletion. The first failed compile throws and ends the run,
 * so the final message box appears only if every check compiled.
 */
using System;
using Eco.Ide;
using Eco.ModelLayer;
using Eco.ModelLayer.Bds;
using Eco.UmlRt;

namespace Eco.ModelLayer.Bds
{
    public class TestSuite
    {
        private readonly IModelService ms;
        private readonly IIdeProject p;
        private readonly IModel m;

        /// <summary>
        /// The project and model are captured here, so RunTests keeps editing this project's model
        /// even if another project becomes active later.
        /// </summary>
        public TestSuite()
        {
            ms = EcoIdeIntegration.GetService(typeof(IModelService)) as IModelService;
            IIdeService ide = (IIdeService)EcoIdeIntegration.GetService(typeof(IIdeService));
            p = ide.GetActiveProject();
            m = ms.GetModelForProject(p);
        }

        /// <summary>
        /// Source is regenerated before compiling so that the build reflects the model edits made
        /// since the previous check; a failed build throws a plain Exception that stops RunTests at
        /// that step.
        /// </summary>
        private void TestCode()
        {
            m.GenerateSource(false);
            bool success = p.CompileProject();
            if (!success)
                throw new Exception("compilation failed");
        }

        public void RunTests()
        {
            var pack = new Eco.ModelLayer.Package(m.Space);
            pack.Name = "SomePackageName";

            var c1 = new Eco.ModelLayer.Class(m.Space);
            c1.Name = "Class1";
            c1.Package_ = pack;

            // First check, with a package holding a single class.
            TestCode();

            var c2 = new Eco.ModelLayer.Class(m.Space);
            c2.Name = "Class2";
            c2.Package_ = pack;

            // The association gets two navigable ends: Class1 with multiplicity 0..* and Class2
            // with 0..1, the Class2 end marked composite.
            var a1 = new Eco.ModelLayer.Association(m.Space);
            a1.Package_ = pack;
            var end1 = new AssociationEnd(m.Space);
            end1.Association = a1;
            end1.Participant = c1;
            end1.Multiplicity = "0..*";
            end1.IsNavigable = true;
            var end2 = new AssociationEnd(m.Space);
            end2.Association = a1;
            end2.Participant = c2;
            end2.Multiplicity = "0..1";
            end2.IsNavigable = true;
            end2.Aggregation = AggregationKind.Composite;
            TestCode();

            c1.Name = "RenamedClass1";
            TestCode();

            var cc3 = new Eco.ModelLayer.Class(m.Space);
            cc3.Name = "Class3";
            cc3.Package_ = pack;
            cc3.Superclass = c1;
            var attr = new Eco.ModelLayer.Attribute(m.Space);
            attr.Name = "Attr1";
            attr.AttributeType = "Integer";
            attr.Owner = cc3;
            end2.Name = "NewNameForEnd2";
            TestCode();

            // Existing association ends are changed in place, so the next compile covers code
            // regenerated for an association that already existed.
            end1.IsNavigable = false;
            end1.Multiplicity = "1";
            end2.Multiplicity = "0..*";

            var mth = new Eco.ModelLayer.Method(m.Space);
            mth.Name = "Method1";
            var par = new Eco.ModelLayer.Parameter(m.Space);
            par.Name = "param1";
            par.SetParameterType("bool");
            par.Kind = ParameterDirectionKind.In;
            mth.Parameter.Add(par);

            TestCode();

            end1.IsNavigable = true;
            attr.Name = "RenamedAttr1";
            var ac = new Eco.ModelLayer.Class(m.Space);
            ac.Name = "AssocClass";
            ac.Package_ = pack;
            // Setting Association on a class ties it to a1 as that association's class.
            ac.Association = a1;
            TestCode();

            // Detaching ac from a1 leaves it a plain class, which the second association then uses
            // as a participant.
            ac.Association = null;

            var a2 = new Eco.ModelLayer.Association(m.Space);
            a2.Package_ = pack;
            var e3 = new AssociationEnd(m.Space);
            e3.Association = a2;
            e3.Participant = c1;
            e3.Multiplicity = "0..*";
            e3.IsNavigable = false;
            var e4 = new AssociationEnd(m.Space);
            e4.Association = a2;
            e4.Participant = ac;
            e4.Multiplicity = "0..1";
            e4.IsNavigable = true;
            TestCode();

            pack.Name = "RenamedPackage";
            TestCode();
            // Class2 is deleted through its object interface, and the following compile runs once
            // it is gone.
            c2.AsIObject().Delete();
            TestCode();
            // Reached only when every TestCode call above compiled.
            System.Windows.Forms.MessageBox.Show("successful");
        }
    }
}
