using System;
using System.Data;
using System.Windows.Forms;
using Eco.ModelEditor;
using Eco.ModelLayer;
using Xunit;

namespace Tests.ModelLayerCode
{
	public class ModelEditorTests
	{
		private static T Find<T>(Control parent, Predicate<T> match) where T : Control
		{
			foreach (Control c in parent.Controls)
			{
				T t = c as T;
				if (t != null && match(t))
					return t;
				T found = Find(c, match);
				if (found != null)
					return found;
			}
			return null;
		}

		private static TreeNode FindNode(TreeNodeCollection nodes, string text)
		{
			foreach (TreeNode n in nodes)
			{
				if (n.Text == text)
					return n;
				n.Expand();
				TreeNode found = FindNode(n.Nodes, text);
				if (found != null)
					return found;
			}
			return null;
		}

		[Fact]
		public void AClassIsRenamedThroughTheClassForm()
		{
			EcoModelLayerSpace space = new EcoModelLayerSpace(null, null);
			space.Active = true;
			Package package = new Package(space);
			package.Name = "Shop";
			Class person = new Class(space);
			person.Name = "Person";
			package.OwnedElement.Add(person);

			using (ModelEditorForm form = new ModelEditorForm(space))
			{
				form.Show();
				Application.DoEvents();
				DataBoundEcoTreeView tree = Find<DataBoundEcoTreeView>(form, delegate(DataBoundEcoTreeView t) { return true; });
				TreeNode node = FindNode(tree.Nodes, "Person");
				Assert.NotNull(node);
				tree.SelectedNode = node;
				global::Eco.Handles.ElementHandle.EnsureAllBindingLists();
				Application.DoEvents();

				// The selected class is shown in the class form, whose name box is bound to the class's Name.
				TextBox name = Find<TextBox>(form, delegate(TextBox t) { return t.Name == "textBox1"; });
				Assert.Equal("Person", name.Text);
				name.Text = "Customer";
				name.DataBindings["Text"].WriteValue();
				Assert.Equal("Customer", person.Name);
			}
		}

		[Fact]
		public void AListNoLongerShownDoesNotChangeTheTree()
		{
			DataTable kids = new DataTable();
			kids.Columns.Add("Name");
			kids.Rows.Add("Ann");
			DataTable top = new DataTable();
			top.Columns.Add("Name");
			top.Columns.Add("Kids", typeof(object));
			top.Rows.Add("Shop", kids.DefaultView);
			using (DataBoundTreeView tree = new DataBoundTreeView())
			{
				tree.CreateControl();
				tree.DataSource = top.DefaultView;
				tree.Nodes[0].Expand();
				tree.DataSource = kids.DefaultView;
				top.Rows.Add("Bank", kids.DefaultView);
				kids.Rows.Add("Bob");
				Assert.Equal(2, tree.Nodes.Count);
				Assert.Equal("Bob", tree.Nodes[1].Text);
			}
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void AChangedItemLoadsAnExpandedListOnceWhenItIsExpandedAgain(bool twoLists)
		{
			DataTable kids = new DataTable();
			kids.Columns.Add("Name");
			kids.Rows.Add("Ann");
			DataTable top = new DataTable();
			top.Columns.Add("Name");
			top.Columns.Add("Kids", typeof(object));
			top.Columns.Add("More", typeof(object));
			top.Rows.Add("Shop", kids.DefaultView, twoLists ? kids.DefaultView : null);
			using (DataBoundTreeView tree = new DataBoundTreeView())
			{
				tree.CreateControl();
				tree.DataSource = top.DefaultView;
				tree.Nodes[0].Expand();
				// With two lists each is a folder of its own; with one the item's node holds it.
				TreeNode branch = twoLists ? tree.Nodes[0].Nodes[0] : tree.Nodes[0];
				branch.Expand();
				top.Rows[0]["Name"] = "Store";
				branch.Collapse();
				branch.Expand();
				kids.Rows.Add("Bob");
				Assert.Equal(2, branch.Nodes.Count);
			}
		}

		public class Item
		{
			public string Name { get; set; }
			public string ImageKey { get; set; }
		}

		[Fact]
		public void AnItemWithoutNameOrImageKeyIsShownWithEmptyText()
		{
			using (DataBoundTreeView tree = new DataBoundTreeView())
			{
				tree.CreateControl();
				tree.DataSource = new BindingSource(new[] { new Item() }, null);
				Assert.Equal("", tree.Nodes[0].Text);
			}
		}
	}
}
