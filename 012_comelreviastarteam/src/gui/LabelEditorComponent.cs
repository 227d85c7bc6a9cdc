using System;
using System.Windows.Forms;
using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// A label's name, description and whether it is frozen; OK saves the changes. Disabled, it
	/// only shows them.
	/// </summary>
	public class LabelEditorComponent : UserControl, InputValidator
	{
		private TextBox m_name = new TextBox();
		private TextBox m_description = new TextBox();
		private CheckBox m_frozen = new CheckBox();
		private com.quavavio.starteam.Label m_label;

		public LabelEditorComponent()
		{
			System.Windows.Forms.Label nameLabel = new System.Windows.Forms.Label();
			nameLabel.Name = "nameLabel";
			nameLabel.Text = Res.getActionInfo(ResIDs.LABEL_EDITOR_LABEL_NAME_LABEL_ACTION).getText();
			System.Windows.Forms.Label descLabel = new System.Windows.Forms.Label();
			descLabel.Name = "descLabel";
			descLabel.Text = Res.getActionInfo(ResIDs.LABEL_EDITOR_LABEL_DESCRIPTION_LABEL_ACTION).getText();
			m_name.Name = "m_name";
			m_description.Name = "m_description";
			m_description.Multiline = true;
			m_description.Height = 60;
			m_frozen.Name = "m_frozen";
			m_frozen.AutoSize = true;
			m_frozen.Text = Res.getActionInfo(ResIDs.LABEL_EDITOR_FROZEN_CHECK_BOX_ACTION).getText();
			this.Controls.AddRange(new Control[] { nameLabel, m_name, descLabel, m_description, m_frozen });
			this.Size = new System.Drawing.Size(340, 160);
			// Each label sits above its field with 6-pixel margins; name and description stretch
			// to the right edge.
			FormLayoutEngine.layoutControl(this, "nameLabel.left=form.left+6,nameLabel.top=form.top+6,m_name.left=form.left+6,m_name.top=nameLabel.bottom+2,m_name.right=form.right-6,"
				+ "descLabel.left=form.left+6,descLabel.top=m_name.bottom+6,m_description.left=form.left+6,m_description.top=descLabel.bottom+2,m_description.right=form.right-6,"
				+ "m_frozen.left=form.left+6,m_frozen.top=m_description.bottom+6");
		}

		public virtual void setLabel(com.quavavio.starteam.Label label)
		{
			m_label = label;
			m_name.Text = label.getName();
			m_description.Text = label.getDescription();
			m_frozen.Checked = label.isLocked();
		}

		/// <summary>
		/// Makes the fields read-only.
		/// </summary>
		public virtual void disable()
		{
			m_name.ReadOnly = true;
			m_description.ReadOnly = true;
			m_frozen.Enabled = false;
		}

		public virtual bool isValidInput()
		{
			// A read-only editor, or one without a label, saves nothing and counts as valid.
			if (m_name.ReadOnly || m_label == null)
				return true;
			// A blank or spaces-only name is refused before anything is saved.
			if (m_name.Text.Trim().Length == 0)
				return false;
			// Validation is where the label is saved. The name is trimmed and the description is
			// not, and the update's result is the answer.
			return LabelEditorModel.updateLabel(m_label, m_name.Text.Trim(), m_description.Text, m_frozen.Checked);
		}
	}
}
