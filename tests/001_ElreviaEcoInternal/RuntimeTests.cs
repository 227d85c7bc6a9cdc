using System;
using System.Collections.Specialized;
using Eco.ObjectRepresentation;
using Eco.Services;
using Eco.UmlRt;
using Tests.Eco.Demo;
using Xunit;

namespace Tests.Eco
{
    public class RuntimeTests
    {
        private static IObjectInstance NewPerson(IEcoServiceProvider space, string name, int age)
        {
            IClass person = (IClass)((ITypeSystemService)space.GetEcoService(typeof(ITypeSystemService))).TypeSystem.GetClassifierByName("Person");
            IObjectInstance o = ((IObjectFactoryService)space.GetEcoService(typeof(IObjectFactoryService))).CreateNewObject(person);
            o.Properties["Name"].AsObject = name;
            o.Properties["Age"].AsObject = age;
            return o;
        }

        private static IObjectInstance NewCar(IEcoServiceProvider space, string make, IObject owner)
        {
            IClass car = (IClass)((ITypeSystemService)space.GetEcoService(typeof(ITypeSystemService))).TypeSystem.GetClassifierByName("Car");
            IObjectInstance o = ((IObjectFactoryService)space.GetEcoService(typeof(IObjectFactoryService))).CreateNewObject(car);
            o.Properties["Make"].AsObject = make;
            o.Properties["Owner"].AsObject = owner;
            return o;
        }

        [Fact]
        public void TypeSystemIsBuiltAndAnInvalidModelIsReported()
        {
            global::Eco.EcoServiceProvider good = new global::Eco.EcoServiceProvider(typeof(DemoSpace));
            IClass person = (IClass)good.TypeSystem.GetClassifierByName("Person");
            IAssociationEnd cars = null;
            foreach (IStructuralFeature feature in person.AllStructuralFeatures)
                if (feature.Name == "Cars")
                    cars = (IAssociationEnd)feature;
            Assert.Equal("Owner", cars.OppositeEnd.Name);
            Assert.True(good.ValidateModel(new StringCollection(), new global::Eco.Persistence.Configuration.SqlDatabaseConfig()));

            IEcoTypeSystem bad = global::Eco.Handles.DefaultEcoSpace.MakeTypeService(typeof(Tests.Eco.Bad.BadSpace)).TypeSystem;
            Assert.False(bad.IsRunnable);
            Assert.StartsWith("Node.Parent: ", bad.NonRunnableReason);
        }
        [Fact]
        public void ObjectsAssociationsUndoAndDirtyList()
        {
            DemoSpace space = new DemoSpace();
            space.Active = true;
            IUndoService undo = (IUndoService)space.GetEcoService(typeof(IUndoService));
            IDirtyListService dirty = (IDirtyListService)space.GetEcoService(typeof(IDirtyListService));

            IObjectInstance ann = NewPerson(space, "Ann", 40);
            IObjectInstance volvo = NewCar(space, "Volvo", ann);
            // Setting one end of the association sets the other.
            Assert.Equal(1, ((IObjectList)ann.Properties["Cars"]).Count);
            Assert.True(dirty.HasDirtyObjects());
            Assert.Equal(2, dirty.AllDirtyObjects().Count);

            undo.StartUndoBlock("rename");
            ann.Properties["Name"].AsObject = "Anna";
            undo.UndoLatest();
            Assert.Equal("Ann", ann.Properties["Name"].AsObject);
            undo.RedoLatest();
            Assert.Equal("Anna", ann.Properties["Name"].AsObject);

            volvo.Delete();
            Assert.Equal(0, ((IObjectList)ann.Properties["Cars"]).Count);
        }

        [Fact]
        public void OclIsEvaluatedAgainstTheObjects()
        {
            DemoSpace space = new DemoSpace();
            space.Active = true;
            IObjectInstance ann = NewPerson(space, "Ann", 40);
            NewPerson(space, "Bob", 25);
            NewCar(space, "Volvo", ann);
            NewCar(space, "Saab", ann);
            IOclService ocl = (IOclService)space.GetEcoService(typeof(IOclService));

            Assert.Equal(42, ocl.Evaluate(ann, "Age + 2").AsObject);
            Assert.Equal("ANN!", ocl.Evaluate(ann, "Name.toUpper + '!'").AsObject);
            Assert.Equal(2, ocl.Evaluate(ann, "Cars->size").AsObject);
            Assert.Equal(65, ocl.Evaluate(null, "Person.allInstances->collect(Age)->sum").AsObject);
            IElementCollection older = ocl.Evaluate(null, "Person.allInstances->select(Age > 30).Name").GetAsCollection();
            Assert.Equal(1, older.Count);
            Assert.Equal("Ann", older[0].AsObject);
            Assert.Equal("Ann", ocl.Evaluate(null, "Car.allInstances->first.Owner.Name").AsObject);

            // A syntax error is reported by the parser with its position.
            Exception error = Assert.ThrowsAny<Exception>(() => ocl.Evaluate(ann, "Name +"));
            Assert.StartsWith("6:", error.Message);
        }

        [Fact]
        public void TaggedValueOfAMissingTagOrObjectIsEmpty()
        {
            DemoSpace space = new DemoSpace();
            space.Active = true;
            IObjectInstance ann = NewPerson(space, "Ann", 40);
            IOclService ocl = (IOclService)space.GetEcoService(typeof(IOclService));
            Assert.Equal("ModifiedMembers", ocl.Evaluate(ann, "taggedValue('OptimisticLocking')").AsObject);
            Assert.Equal("", ocl.Evaluate(ann, "taggedValue('NoSuchTag')").AsObject);
            Assert.Equal("", ocl.Evaluate(ann, "Cars->first.Owner.taggedValue('OptimisticLocking')").AsObject);
        }

        [Fact]
        public void SymmetricDifferenceWithAnEmptyOperandGivesTheOther()
        {
            DemoSpace space = new DemoSpace();
            space.Active = true;
            IObjectInstance ann = NewPerson(space, "Ann", 40);
            NewCar(space, "Volvo", null);
            NewCar(space, "Saab", ann);
            IOclService ocl = (IOclService)space.GetEcoService(typeof(IOclService));
            Assert.Equal(1, ocl.Evaluate(null, "Car.allInstances->select(Make = 'Volvo')->first.Owner.Cars->symmetricDifference(Person.allInstances->first.Cars)->size").AsObject);
            Assert.Equal(1, ocl.Evaluate(null, "Person.allInstances->first.Cars->symmetricDifference(Car.allInstances->select(Make = 'Volvo')->first.Owner.Cars)->size").AsObject);
        }

        [Fact]
        public void AFetchedOneToOneLinkMovesTheSavedPartnerValues()
        {
            Tests.Eco.Dance.DanceSpace space = new Tests.Eco.Dance.DanceSpace();
            space.Active = true;
            IClass dancer = (IClass)space.TypeSystem.GetClassifierByName("Dancer");
            IObjectFactoryService factory = (IObjectFactoryService)space.GetEcoService(typeof(IObjectFactoryService));
            global::Eco.Internal.TBoldSystem system = (global::Eco.Internal.TBoldSystem)space.GetEcoService(typeof(IStateService));
            global::Eco.Cache.ICache cache = system.AsIEcoCacheSpace;
            global::Eco.Cache.Locator[] l = new global::Eco.Cache.Locator[3];
            for (int i = 0; i < 3; i++)
                l[i] = system.ObjectRepresentationProvider.LocatorForIObject(factory.CreateNewObject(dancer));
            int lead = dancer.EcoClass.AllStructuralFeatures.GetItemByName("Lead").EcoStructuralFeature.IndexInAllStructuralFeatures;
            int follower = dancer.EcoClass.AllStructuralFeatures.GetItemByName("Follower").EcoStructuralFeature.IndexInAllStructuralFeatures;
            cache.SetFetchedValue(l[1], lead, l[0]);
            cache.SetFetchedValue(l[2], lead, null);
            cache.SetFetchedValue(l[0], follower, l[1]);
            // Moving the fetched follower from l[1] to l[2] moves l[0] from l[1]'s saved lead to l[2]'s.
            cache.SetFetchedValue(l[0], follower, l[2]);
            Assert.Null(cache.GetFetchedValue(l[1], lead));
            Assert.NotNull(cache.GetFetchedValue(l[2], lead));
        }

        [Fact]
        public void DerivedMembersFollowWhatTheyAreDerivedFrom()
        {
            DemoSpace space = new DemoSpace();
            space.Active = true;
            IObjectInstance ann = NewPerson(space, "Ann", 40);
            IObjectInstance bob = NewPerson(space, "Bob", 25);
            IObjectInstance volvo = NewCar(space, "Volvo", ann);
            IObjectInstance saab = NewCar(space, "Saab", ann);
            NewCar(space, "Audi", ann);
            IOclService ocl = (IOclService)space.GetEcoService(typeof(IOclService));

            Assert.Equal(3, ocl.Evaluate(ann, "self.CarCount").AsObject);
            Assert.Equal(3, ann.Properties["CarCount"].AsObject);
            Assert.Equal("Ann", volvo.Properties["OwnerName"].AsObject);
            Assert.Equal(2, ((IObjectList)volvo.Properties["OtherCars"]).Count);
            IElementCollection others = ocl.Evaluate(volvo, "OtherCars.Make").GetAsCollection();
            Assert.Equal("Saab", others[0].AsObject);
            Assert.Equal("Audi", others[1].AsObject);

            Heard heard = new Heard();
            ann.Properties["CarCount"].SubscribeToValue(heard);
            volvo.Properties["Owner"].AsObject = bob;
            Assert.True(heard.Count > 0);
            Assert.Equal(2, ann.Properties["CarCount"].AsObject);
            Assert.Equal("Bob", ocl.Evaluate(volvo, "OwnerName").AsObject);
            Assert.Equal(0, ((IObjectList)volvo.Properties["OtherCars"]).Count);
            Assert.Equal(1, ((IObjectList)saab.Properties["OtherCars"]).Count);
        }

        private class Heard : global::Eco.Subscription.ISubscriber
        {
            public int Count;
            public void Receive(object sender, EventArgs e) { Count++; }
            public bool IsAlive { get { return true; } }
        }

        [Fact]
        public void HandlesBindObjectsToAGrid()
        {
            DemoSpace space = new DemoSpace();
            space.Active = true;
            NewPerson(space, "Ann", 40);
            IObjectInstance bob = NewPerson(space, "Bob", 25);
            global::Eco.Handles.ReferenceHandle root = new global::Eco.Handles.ReferenceHandle();
            root.EcoSpace = space;
            global::Eco.Handles.ExpressionHandle people = new global::Eco.Handles.ExpressionHandle();
            people.RootHandle = root;
            people.Expression = "Person.allInstances";
            people.Columns.Add(new global::Eco.Handles.OclColumn("Name", "self.Name"));

            using (System.Windows.Forms.Form form = new System.Windows.Forms.Form())
            {
                System.Windows.Forms.DataGridView grid = new System.Windows.Forms.DataGridView();
                form.Controls.Add(grid);
                grid.DataSource = people;
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                Assert.Equal("Ann", grid.Rows[0].Cells["Name"].Value);
                Assert.Equal("Bob", grid.Rows[1].Cells["Name"].Value);

                // A deleted object leaves the bound list.
                bob.Delete();
                global::Eco.Handles.ElementHandle.EnsureAllBindingLists();
                System.Windows.Forms.Application.DoEvents();
                Assert.Equal(1, ((System.Collections.IList)people).Count);
                Assert.Equal("Ann", grid.Rows[0].Cells["Name"].Value);
            }
        }

        [Fact]
        public void LogEngineWritesToTheTraceListeners()
        {
            System.IO.StringWriter log = new System.IO.StringWriter();
            System.Diagnostics.TextWriterTraceListener listener = new System.Diagnostics.TextWriterTraceListener(log);
            System.Diagnostics.Trace.Listeners.Add(listener);
            try
            {
                global::Eco.Logging.LogEngine.Handler().Log("hello from the test", global::Eco.Logging.LogType.Warning);
                listener.Flush();
            }
            finally
            {
                System.Diagnostics.Trace.Listeners.Remove(listener);
            }
            Assert.Contains("hello from the test", log.ToString());
        }
    }
}
