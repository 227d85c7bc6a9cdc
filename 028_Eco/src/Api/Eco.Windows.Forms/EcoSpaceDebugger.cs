using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using Eco.Handles;
using Eco.ObjectRepresentation;
using Eco.Services;
using Eco.UmlRt;

namespace Eco.Windows.Forms
{
	/// <summary>
	/// A window onto a running EcoSpace: its classes; the objects of the chosen class with the
	/// values of their attributes (editable) and the number of objects each association end
	/// holds; new and delete; an OCL expression evaluated in the space; and, for a persistent
	/// space, the saving of the changed objects.
	/// </summary>
	public class EcoSpaceDebugger : Form
	{
		private readonly EcoSpace ecoSpace;
		private readonly IHelpService helpService;
		private readonly ListBox classList = new ListBox();
		private readonly DataGridView objectGrid = new DataGridView();
		private readonly TextBox expression = new TextBox();
		private readonly ListBox results = new ListBox();
		/// <summary>
		/// Row i of the grid always shows shownObjects[i]. The edit, delete and rebuild paths rely
		/// on that match.
		/// </summary>
		private IObjectList shownObjects;

		public EcoSpaceDebugger(EcoSpace ecoSpace) : this(ecoSpace, null)
		{
		}

		public EcoSpaceDebugger(EcoSpace ecoSpace, IHelpService helpService)
		{
			if (ecoSpace == null)
				throw new ArgumentNullException("ecoSpace");
			this.ecoSpace = ecoSpace;
			this.helpService = helpService;
			Text = "EcoSpace debugger";
			ClientSize = new Size(760, 520);
			StartPosition = FormStartPosition.CenterScreen;

			classList.Dock = DockStyle.Left;
			classList.Width = 180;
			classList.SelectedIndexChanged += delegate { ShowObjects(); };

			objectGrid.Dock = DockStyle.Fill;
			// Without the blank new row, grid row indexes stay within shownObjects.
			objectGrid.AllowUserToAddRows = false;
			objectGrid.CellEndEdit += new DataGridViewCellEventHandler(CellEdited);

			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Top;
			buttons.Height = 32;
			buttons.Controls.Add(MakeButton("New", delegate { NewObject(); }));
			buttons.Controls.Add(MakeButton("Delete", delegate { DeleteObject(); }));
			buttons.Controls.Add(MakeButton("Update database", delegate { UpdateDatabase(); }));
			buttons.Controls.Add(MakeButton("Evaluate", delegate { Evaluate(); }));

			Panel oclPanel = new Panel();
			oclPanel.Dock = DockStyle.Bottom;
			oclPanel.Height = 150;
			expression.Dock = DockStyle.Top;
			results.Dock = DockStyle.Fill;
			// Docking runs from the last added control back, so the expression box takes the top
			// before the results fill.
			oclPanel.Controls.Add(results);
			oclPanel.Controls.Add(expression);

			// The bottom panel, the buttons and the class list take their edges first. The grid,
			// added first, fills what is left.
			Controls.Add(objectGrid);
			Controls.Add(classList);
			Controls.Add(buttons);
			Controls.Add(oclPanel);
			if (helpService != null)
				HelpRequested += delegate { helpService.ShowHelpFromKeyword("EcoSpaceDebugger"); };

			// The list holds names only. SelectedClass resolves the name again through the type
			// system.
			foreach (IClass c in ecoSpace.TypeSystem.AllClasses)
				classList.Items.Add(c.Name);
			// Selecting index 0 raises SelectedIndexChanged, which fills the grid for the first
			// class.
			if (classList.Items.Count > 0)
				classList.SelectedIndex = 0;
		}

		/// <summary>The space the window shows.</summary>
		public EcoSpace EcoSpace
		{
			get { return ecoSpace; }
		}

		private static Button MakeButton(string text, EventHandler click)
		{
			Button button = new Button();
			button.Text = text;
			button.AutoSize = true;
			button.Click += click;
			return button;
		}

		private IClass SelectedClass
		{
			get { return classList.SelectedItem == null ? null : ecoSpace.TypeSystem.GetClassifierByName((string)classList.SelectedItem) as IClass; }
		}

		private object Service(Type serviceType)
		{
			return ecoSpace.GetEcoService(serviceType);
		}

		/// <summary>One row an object: attributes as their values, association ends as the number of objects they hold.</summary>
		private void ShowObjects()
		{
			objectGrid.Rows.Clear();
			objectGrid.Columns.Clear();
			// This is cleared before the early returns, so edits and deletes find nothing when no
			// class is shown.
			shownObjects = null;
			IClass c = SelectedClass;
			IExtentService extents = (IExtentService)Service(typeof(IExtentService));
			if (c == null || extents == null)
				return;
			foreach (IStructuralFeature f in c.AllStructuralFeatures)
			{
				int column = objectGrid.Columns.Add(f.Name, f.Name);
				// Association end columns show counts, and counts cannot be written back.
				objectGrid.Columns[column].ReadOnly = !(f is IAttribute);
			}
			shownObjects = extents.AllInstances(c);
			// A grid without columns takes no rows: the objects of a class with no members are not listed.
			if (objectGrid.Columns.Count == 0)
				return;
			for (int i = 0; i < shownObjects.Count; i++)
			{
				IObject o = shownObjects[i];
				// Cells follow AllStructuralFeatures in the same order as the columns. CellEdited
				// maps a column index back to its feature by that order.
				object[] cells = new object[c.AllStructuralFeatures.Count];
				for (int j = 0; j < cells.Length; j++)
					cells[j] = CellText(o.Properties[c.AllStructuralFeatures[j]]);
				objectGrid.Rows.Add(cells);
			}
		}

		/// <summary>
		/// A primitive shows its value. A collection of 3 shows "(3)". A single link shows "(1)",
		/// and a null shows "".
		/// </summary>
		private static string CellText(IElement value)
		{
			if (value == null)
				return "";
			if (value.ContentType == ContentType.Primitive)
				return value.AsObject == null ? "" : Convert.ToString(value.AsObject);
			if (value is IElementCollection)
				return "(" + ((IElementCollection)value).Count + ")";
			return value.AsObject == null ? "" : "(1)";
		}

		private void CellEdited(object sender, DataGridViewCellEventArgs e)
		{
			IClass c = SelectedClass;
			if (c == null || shownObjects == null || e.RowIndex < 0 || e.RowIndex >= shownObjects.Count)
				return;
			IStructuralFeature feature = c.AllStructuralFeatures[e.ColumnIndex];
			IElement property = shownObjects[e.RowIndex].Properties[feature];
			object cellValue = objectGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
			try
			{
				Type type = feature.Type_ == null ? null : feature.Type_.ObjectType;
				// Nulls and strings pass unchanged. For an Int32 attribute, "42" becomes 42, while
				// "abc" throws and the catch restores the cell.
				property.AsObject = cellValue == null || type == null || type == typeof(string) ? cellValue : Convert.ChangeType(cellValue, type);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				// The cell goes back to the property's current value, so the grid does not show a
				// value that was never stored.
				objectGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = CellText(property);
			}
		}

		private void NewObject()
		{
			IClass c = SelectedClass;
			IObjectFactoryService factory = (IObjectFactoryService)Service(typeof(IObjectFactoryService));
			// No object is made for an abstract class.
			if (c == null || factory == null || c.IsAbstract)
				return;
			factory.CreateNewObject(c);
			ShowObjects();
		}

		private void DeleteObject()
		{
			if (shownObjects == null || objectGrid.CurrentRow == null || objectGrid.CurrentRow.Index >= shownObjects.Count)
				return;
			try
			{
				shownObjects[objectGrid.CurrentRow.Index].Delete();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			// The grid is rebuilt even after a failed delete, so it matches the space again.
			ShowObjects();
		}

		private void UpdateDatabase()
		{
			IPersistenceService persistence = (IPersistenceService)Service(typeof(IPersistenceService));
			IDirtyListService dirtyList = (IDirtyListService)Service(typeof(IDirtyListService));
			if (persistence == null || dirtyList == null)
				return;
			try
			{
				// All dirty objects go in one call. Any failure is only reported, and the objects
				// stay dirty for the service to judge.
				persistence.UpdateDatabaseWithList(dirtyList.AllDirtyObjects());
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>Evaluates the expression in the space and lists its value (each element of a collection on its own line).</summary>
		private void Evaluate()
		{
			results.Items.Clear();
			IOclService ocl = (IOclService)Service(typeof(IOclService));
			// Blank or whitespace-only text is not sent, and the old results are already gone.
			if (ocl == null || expression.Text.Trim().Length == 0)
				return;
			try
			{
				IElement result = ocl.Evaluate(expression.Text);
				IElementCollection list = result as IElementCollection;
				if (list != null)
					for (int i = 0; i < list.Count; i++)
						results.Items.Add(Describe(list[i]));
				else
					results.Items.Add(Describe(result));
			}
			catch (Exception ex)
			{
				results.Items.Add(ex.Message);
			}
		}

		private static string Describe(IElement value)
		{
			if (value == null || value.AsObject == null)
				return "nil";
			IObject o = value as IObject;
			if (o != null)
				return o.UmlClass.Name + " " + o.GetHashCode().ToString();
			return Convert.ToString(value.AsObject);
		}
	}
}
