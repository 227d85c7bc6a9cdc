using System;
using System.Windows.Forms;
using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// Lists a view's labels (view labels, revision labels or both) to pick one; OK is enabled
	/// while one is picked.
	/// </summary>
	public class SelectByLabelComponent : UserControl, InputValidator, OkEnabler
	{
		private PickLabelTable m_table;
		private CheckBox m_showView = new CheckBox();
		private CheckBox m_showRevision = new CheckBox();
		private java.util.Vector m_listeners = new java.util.Vector();

		public SelectByLabelComponent()
		{
			// The table gets this component so that the end of a selection re-sends the OK state
			// to the listeners.
			m_table = new PickLabelTable(this);
			m_table.Name = "m_table";
			m_table.setShowTypeColumn(true);
			m_table.setShowViewLabels(true);
			m_table.setShowRevisionLabels(true);
			m_showView.Name = "m_showView";
			m_showView.AutoSize = true;
			m_showView.Text = Res.getActionInfo(ResIDs.SELECT_BY_LABEL_DIALOG_VIEW_LABELS_CHECKBOX_ACTION).getText();
			m_showView.Checked = true;
			m_showRevision.Name = "m_showRevision";
			m_showRevision.AutoSize = true;
			m_showRevision.Text = Res.getActionInfo(ResIDs.SELECT_BY_LABEL_DIALOG_REVISION_LABELS_CHECKBOX_ACTION).getText();
			// Both boxes start checked to match the table, which shows both kinds above; change
			// these and those together.
			m_showRevision.Checked = true;
			m_showView.CheckedChanged += new EventHandler(this.showChanged);
			m_showRevision.CheckedChanged += new EventHandler(this.showChanged);
			this.Controls.AddRange(new Control[] { m_table, m_showView, m_showRevision });
			this.Size = new System.Drawing.Size(360, 260);
			// The table fills the area above the check boxes with a 6 pixel gap, and the boxes sit
			// side by side along the bottom.
			FormLayoutEngine.layoutControl(this, "m_table.left=form.left,m_table.top=form.top,m_table.right=form.right,m_table.bottom=m_showView.top-6,m_showView.left=form.left,m_showView.bottom=form.bottom,m_showRevision.left=m_showView.right+6,m_showRevision.bottom=form.bottom");
		}

		public virtual void setView(com.quavavio.starteam.View view)
		{
			// The view must not be null. Listeners hear afterwards because the new labels can drop
			// the old selection.
			m_table.setLabels(view.fetchAllLabels());
			fireEnabled();
		}

		public virtual com.quavavio.starteam.Label getLabel()
		{
			return m_table.getSelectedLabel();
		}

		public virtual string getDialogTitle()
		{
			return Res.getString(ResIDs.SELECT_LABEL_DIALOG_TITLE);
		}

		public virtual bool isValidInput()
		{
			return getLabel() != null;
		}

		public virtual void addOkEnablerListener(OkEnablerListener l)
		{
			m_listeners.addElement(l);
			// A new listener gets the current state at once instead of waiting for the next
			// change.
			l.setOKEnabled(getLabel() != null);
		}

		public virtual void removeOkEnablerListener(OkEnablerListener l)
		{
			m_listeners.removeElement(l);
		}

		private void showChanged(object sender, EventArgs e)
		{
			// Both flags are set whichever box changed. Hiding a kind of label can change the
			// selection, so the OK state is re-sent.
			m_table.setShowViewLabels(m_showView.Checked);
			m_table.setShowRevisionLabels(m_showRevision.Checked);
			fireEnabled();
		}

		private void fireEnabled()
		{
			// The selection is read again for each listener, but each listener hears the same
			// answer.
			for (int i = 0; i < m_listeners.size(); i++)
				((OkEnablerListener) m_listeners.elementAt(i)).setOKEnabled(getLabel() != null);
		}

		/// <summary>
		/// The label table, telling the component when the selection ends.
		/// </summary>
		private class PickLabelTable : LabelTable
		{
			private SelectByLabelComponent m_owner;

			public PickLabelTable(SelectByLabelComponent owner)
			{
				m_owner = owner;
			}

			public override void endSelection()
			{
				m_owner.fireEnabled();
			}
		}
	}
}
