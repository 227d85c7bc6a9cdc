using System;
using System.Drawing;
using System.Windows.Forms;
using Eco.Handles;
using Eco.ObjectRepresentation;
using Eco.UmlRt;

namespace Eco.AutoContainers
{
	/// <summary>
	/// The generated form of an element. A reference handle holds the element; each visible
	/// attribute and single link of the class gets a label and a text box bound to it, each
	/// multi-valued link a grid of the linked objects. A list is shown as one grid.
	/// </summary>
	internal sealed class AutoForm : Form, IAutoContainer
	{
		private const int Margin_ = 8;
		private const int LabelWidth = 140;
		private const int EditWidth = 260;

		private readonly IElement m_Element;
		private readonly ReferenceHandle m_Handle;

		public AutoForm(IElement element, AutoContainerArgs args)
		{
			m_Element = element;
			m_Handle = new ReferenceHandle();
			m_Handle.EcoSpace = args.EcoSpace;
			// A single object shows only the per-feature columns added below. The list layout
			// turns the defaults back on.
			m_Handle.AddDefaultProperties = false;
			m_Handle.SetElement(element);

			IClassifier type = element.UmlType;
			Text = type == null ? element.ToString() : type.Name;
			StartPosition = FormStartPosition.CenterParent;
			AutoScroll = true;

			IClass umlClass = type as IClass;
			// A collection is shown as one grid even when its type is a class.
			if (umlClass != null && !(element is IElementCollection))
				BuildObjectLayout(umlClass, args.MemberVisibility);
			else
				BuildListLayout();
		}

		public IElement Element
		{
			get { return m_Element; }
		}

		public void Show(AutoContainerArgs args)
		{
			if (args != null && args.Modal)
				ShowDialog();
			else
				Show();
		}

		private void BuildObjectLayout(IClass umlClass, AutoContainerMemberVisibility visibility)
		{
			int top = Margin_;
			IStructuralFeatureCollection features = umlClass.EcoClass.AllStructuralFeatures;
			for (int i = 0; i < features.Count; i++)
			{
				IStructuralFeature feature = features[i];
				// Unnamed features and features hidden at the requested visibility get no row.
				if (feature.Name == null || feature.Name.Length == 0 || !AutoContainerService.IsVisible(feature.Visibility, visibility))
					continue;
				IAssociationEnd associationEnd = feature as IAssociationEnd;
				// Ends that cannot be navigated are skipped.
				if (associationEnd != null && !associationEnd.IsNavigable)
					continue;
				m_Handle.Columns.Add(new OclColumn(feature.Name, "self." + feature.Name));
				Label label = new Label();
				label.Text = feature.Name;
				label.SetBounds(Margin_, top + 3, LabelWidth, 20);
				Controls.Add(label);
				if (associationEnd != null && !associationEnd.Multiplicity.IsSingle)
				{
					// The link column is marked nested so that the grid can bind to its list
					// through DataMember.
					m_Handle.Columns[feature.Name].Nested = true;
					DataGridView grid = new DataGridView();
					grid.ReadOnly = true;
					grid.SetBounds(Margin_ + LabelWidth, top, EditWidth, 100);
					grid.DataSource = m_Handle;
					grid.DataMember = feature.Name;
					Controls.Add(grid);
					top += 100 + Margin_;
				}
				else
				{
					TextBox textBox = new TextBox();
					textBox.SetBounds(Margin_ + LabelWidth, top, EditWidth, 20);
					// Single links are always read-only, as is any attribute that is not
					// Changeable.
					textBox.ReadOnly = associationEnd != null || feature.Changeability != ChangeableKind.Changeable;
					textBox.DataBindings.Add("Text", m_Handle, feature.Name, true);
					Controls.Add(textBox);
					top += 20 + Margin_;
				}
			}
			// The width is label plus edit plus three margins: 140 + 260 + 24 = 424. The height
			// follows the rows up to 600, and AutoScroll reaches the rest.
			ClientSize = new Size(LabelWidth + EditWidth + 3 * Margin_, Math.Min(top + Margin_, 600));
		}

		private void BuildListLayout()
		{
			m_Handle.AddDefaultProperties = true;
			DataGridView grid = new DataGridView();
			grid.Dock = DockStyle.Fill;
			grid.DataSource = m_Handle;
			Controls.Add(grid);
			ClientSize = new Size(480, 320);
		}

		protected override void Dispose(bool disposing)
		{
			// The form owns the handle it created and disposes of it with itself.
			if (disposing)
				m_Handle.Dispose();
			base.Dispose(disposing);
		}
	}
}
