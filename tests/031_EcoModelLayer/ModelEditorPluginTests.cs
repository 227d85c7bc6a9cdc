using System;
using System.Windows.Forms;
using Eco.ModelLayer;
using Eco.Windows.Forms;
using Xunit;
using Attribute = Eco.ModelLayer.Attribute;

namespace Tests.ModelLayerPlugins
{
	public class ModelEditorPluginTests
	{
		private EcoModelLayerSpace space;
		private Class person, order;
		private AssociationEnd customer, orders;

		// Person 1 --- * Order: the end at Person is "customer", the end at Order "orders".
		public ModelEditorPluginTests()
		{
			// Tests here build the model straight into this space.
			space = new EcoModelLayerSpace(null, null);
			space.Active = true;
			Package package = new Package(space);
			package.Name = "Shop";
			person = NewClass(package, "Person");
			order = NewClass(package, "Order");
			Association association = new Association(space);
			association.Package_ = package;
			customer = new AssociationEnd(space);
			customer.Participant = person;
			orders = new AssociationEnd(space);
			orders.Participant = order;
			association.AssociationEnd.Add(customer);
			association.AssociationEnd.Add(orders);
		}

		private Class NewClass(Package package, string name)
		{
			Class c = new Class(space);
			c.Name = name;
			package.OwnedElement.Add(c);
			return c;
		}

		[Fact]
		public void TheInstalledPluginsRunOnTheModel()
		{
			global::Eco.ModelLayer.Debug.DebugInstaller.InstallModelEditorPlugins();
			IModelEditorPlugin[] plugins = ModelEditor.Plugins;
			// The list holds five plugins in a fixed order, and the tests below use indexes 0 and
			// 4.
			Assert.Equal(5, plugins.Length);
			Assert.IsType<RemoveDefaultNamesPlugin>(plugins[0]);
			Assert.IsType<ReapplyAllAttributeTypes>(plugins[4]);

			// The end at Person carries its own class's name. The first plugin clears this to an
			// empty string.
			customer.Name = "Person";
			new ModelEditor(space).Execute(plugins[0]);
			Assert.Equal("", customer.Name);
		}

		[Fact]
		public void DefaultNamesAreRestored()
		{
			customer.Name = "";
			orders.Name = "PlacedOrders";
			// An empty end name is restored to its participant's class name, "Person". An end that
			// already has a name keeps it.
			new RestoreDefaultNames().Execute(space);
			Assert.Equal("Person", customer.Name);
			Assert.Equal("PlacedOrders", orders.Name);
		}

		[Fact]
		public void EndNamesIdenticalToTheOtherClassAreRemoved()
		{
			// The end at Order is named after the class at the other end, so it is cleared.
			// "Buyer" matches no class and stays.
			orders.Name = "Person";
			customer.Name = "Buyer";
			new RemoveAssocEndNamesIdenticalToClassNamePlugin().Execute(space);
			Assert.Equal("", orders.Name);
			Assert.Equal("Buyer", customer.Name);
		}

		[Fact]
		public void AttributeTypesAreResolvedAgain()
		{
			Datatype text = new Datatype(space);
			text.Name = "String";
			Attribute name = new Attribute(space);
			name.Name = "Name";
			person.Feature.Add(name);
			name.AttributeType = "String";
			// Type is set to the wrong element on purpose. Reapplying resolves the text "String"
			// to the Datatype of that name.
			name.Type = person;
			new ReapplyAllAttributeTypes().Execute(space);
			Assert.Same(text, name.Type);
			Assert.Equal("String", name.AttributeType);
		}

		[Fact]
		public void TheDebuggerPluginOpensTheSpaceInADebuggerWindow()
		{
			new EcoSpaceDebuggerPlugin().Execute(space);
			EcoSpaceDebugger debugger = null;
			// The debugger window is looked up among the open forms; if several match, the last
			// one wins.
			foreach (Form f in Application.OpenForms)
				if (f is EcoSpaceDebugger)
					debugger = (EcoSpaceDebugger)f;
			Assert.NotNull(debugger);
			try
			{
				Assert.True(debugger.Visible);
				Assert.Same(space, debugger.EcoSpace);
			}
			finally
			{
				// Closing in finally means a failed assert leaves no window open for later tests.
				debugger.Close();
			}
		}
	}
}
