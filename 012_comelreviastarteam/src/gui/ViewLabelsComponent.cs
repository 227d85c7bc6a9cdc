using System;
using System.Windows.Forms;
using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// The labels of a view, view and revision labels with their kind; Properties shows the
	/// selected one.
	/// </summary>
	public class ViewLabelsComponent : UserControl
	{
		private LabelTable m_table = new LabelTable();
		private Button m_properties = new Button();

		public ViewLabelsComponent()
		{
			m_table.Name = "m_table";
			m_table.setShowTypeColumn(true);
			m_table.setShowViewLabels(true);
			m_table.setShowRevisionLabels(true);
			m_properties.Name = "m_properties";
			m_properties.AutoSize = true;
			m_properties.Text = Res.getActionInfo(ResIDs.VIEW_LABELS_DIALOG_PROPERTIES_BUTTON_ACTION).getText();
			m_properties.Click += new EventHandler(this.propertiesClicked);
			this.Controls.AddRange(new Control[] { m_table, m_properties });
			this.Size = new System.Drawing.Size(420, 260);
			// The Properties button sits at the top right, and the table takes the rest of the
			// area, 6 pixels to its left.
			FormLayoutEngine.layoutControl(this, "m_table.left=form.left,m_table.top=form.top,m_table.bottom=form.bottom,m_table.right=m_properties.left-6,m_properties.right=form.right,m_properties.top=form.top");
		}

		public virtual void setView(com.quavavio.starteam.View view)
		{
			// The view must not be null.
			m_table.setLabels(view.fetchAllLabels());
		}

		public virtual com.quavavio.starteam.Label getSelectedLabel()
		{
			return m_table.getSelectedLabel();
		}

		private void propertiesClicked(object sender, EventArgs e)
		{
			com.quavavio.starteam.Label label = m_table.getSelectedLabel();
			// With no label selected the button does nothing.
			if (label == null)
				return;
			LabelEditorComponent editor = new LabelEditorComponent();
			editor.setLabel(label);
			// The table is redrawn only when the dialog ends with OK, so Cancel leaves it as it
			// was. The dialog title is the label's kind.
			if (DialogUtils.showOKCancel(editor, this, LabelTableModel.getLabelTypeDisplayName(label), editor))
				m_table.Refresh();
		}
	}
}
