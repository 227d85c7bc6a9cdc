using System;
using System.Windows.Forms;
using com.elrevia.starteam.gui.model;
using Property = com.quavavio.starteam.Property;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// What to find: the text, in all the given fields or in one of them, matching case or not,
	/// forward or backward, from the current item or from the first (last) one. A blank text is
	/// refused.
	/// </summary>
	public class FindComponent : UserControl, InputValidator
	{
		private TextBox m_text = new TextBox();
		private RadioButton m_allFields, m_thisField, m_forward, m_backward, m_current, m_first;
		private ComboBox m_field = new ComboBox();
		private CheckBox m_matchCase = new CheckBox();
		private Property[] m_properties = new Property[0];

		public FindComponent()
		{
			m_text.Name = "m_text";
			m_field.Name = "m_field";
			m_field.DropDownStyle = ComboBoxStyle.DropDownList;
			m_allFields = radio("m_allFields", ResIDs.FIND_DIALOG_ALL_FIELDS_RADIO_ACTION, 1);
			m_thisField = radio("m_thisField", ResIDs.FIND_DIALOG_THIS_FIELD_RADIO_ACTION, 1);
			m_forward = radio("m_forward", ResIDs.FIND_DIALOG_FORWARD_RADIO_ACTION, 2);
			m_backward = radio("m_backward", ResIDs.FIND_DIALOG_BACKWARD_RADIO_ACTION, 2);
			m_current = radio("m_current", ResIDs.FIND_DIALOG_CURRENT_ITEM_RADIO_ACTION, 3);
			m_first = radio("m_first", ResIDs.FIND_DIALOG_FIRST_ITEM_RADIO_ACTION, 3);
			m_matchCase.Name = "m_matchCase";
			m_matchCase.AutoSize = true;
			m_matchCase.Text = Res.getActionInfo(ResIDs.FIND_DIALOG_MATCH_CASE_CHECKBOX_ACTION).getText();
			m_allFields.Checked = m_forward.Checked = m_current.Checked = true;
			m_thisField.CheckedChanged += new EventHandler(this.fieldChoiceChanged);
			m_field.Enabled = false;
			GroupBox directions = new GroupBox();
			directions.Name = "directions";
			directions.Size = new System.Drawing.Size(330, 48);
			directions.Controls.AddRange(new Control[] { m_forward, m_backward });
			m_forward.Location = new System.Drawing.Point(8, 18);
			m_backward.Location = new System.Drawing.Point(160, 18);
			GroupBox start = new GroupBox();
			start.Name = "start";
			start.Size = new System.Drawing.Size(330, 48);
			start.Controls.AddRange(new Control[] { m_current, m_first });
			m_current.Location = new System.Drawing.Point(8, 18);
			m_first.Location = new System.Drawing.Point(160, 18);
			this.Controls.AddRange(new Control[] { m_text, m_allFields, m_thisField, m_field, m_matchCase, directions, start });
			this.Size = new System.Drawing.Size(340, 230);
			FormLayoutEngine.layoutControl(this, "m_text.left=form.left+6,m_text.top=form.top+6,m_text.right=form.right-6,m_allFields.left=form.left+6,m_allFields.top=m_text.bottom+6,"
				+ "m_thisField.left=form.left+6,m_thisField.top=m_allFields.bottom+2,m_field.left=m_thisField.right+6,m_field.top=m_thisField.top,m_field.right=form.right-6,"
				+ "m_matchCase.left=form.left+6,m_matchCase.top=m_field.bottom+6,directions.left=form.left+6,directions.top=m_matchCase.bottom+6,directions.right=form.right-6,"
				+ "start.left=form.left+6,start.top=directions.bottom+6,start.right=form.right-6");
		}

		private RadioButton radio(string name, string key, int group)
		{
			RadioButton button = new RadioButton();
			button.Name = name;
			button.AutoSize = true;
			button.Text = Res.getActionInfo(key).getText();
			return button;
		}

		private void fieldChoiceChanged(object sender, EventArgs e)
		{
			m_field.Enabled = m_thisField.Checked;
		}

		public virtual void setFindText(string text) { m_text.Text = text; }
		public virtual string getFindText() { return m_text.Text; }
		public virtual void setForward(bool forward) { m_forward.Checked = forward; m_backward.Checked = !forward; }
		public virtual bool isForward() { return m_forward.Checked; }
		public virtual void setMatchCase(bool match) { m_matchCase.Checked = match; }
		public virtual bool matchCase() { return m_matchCase.Checked; }

		/// <summary>
		/// True to start next to the selected item, false to start at the first (or last) item.
		/// </summary>
		public virtual bool isCurrent() { return m_current.Checked; }

		/// <summary>
		/// The fields that can be searched; each can be picked as the one field.
		/// </summary>
		public virtual void setProperties(Property[] properties)
		{
			m_properties = properties == null ? new Property[0] : properties;
			m_field.Items.Clear();
			foreach (Property p in m_properties)
				m_field.Items.Add(SDKDisplayNames.getPropertyDisplayName(p));
			if (m_field.Items.Count > 0)
				m_field.SelectedIndex = 0;
		}

		/// <summary>
		/// Picks the one field to search in.
		/// </summary>
		public virtual void setField(Property property)
		{
			for (int i = 0; i < m_properties.Length; i++)
				if (m_properties[i].getID() == property.getID())
				{
					m_field.SelectedIndex = i;
					m_thisField.Checked = true;
					return;
				}
		}

		/// <summary>
		/// The fields to search: all given ones, or the one picked.
		/// </summary>
		public virtual Property[] getProperties()
		{
			if (m_thisField.Checked && m_field.SelectedIndex >= 0)
				return new Property[] { m_properties[m_field.SelectedIndex] };
			return m_properties;
		}

		public virtual bool isValidInput()
		{
			return m_text.Text.Trim().Length > 0;
		}
	}
}
