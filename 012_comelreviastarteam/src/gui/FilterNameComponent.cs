using System.Windows.Forms;
using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// Asks for the name of a filter to save and whether it is public; a blank name is refused.
	/// </summary>
	public class FilterNameComponent : UserControl, InputValidator
	{
		private TextBox m_name = new TextBox();
		private CheckBox m_public = new CheckBox();

		public FilterNameComponent()
		{
			System.Windows.Forms.Label label = new System.Windows.Forms.Label();
			label.Name = "label";
			label.Text = Res.getString(ResIDs.SAVE_CURRENT_SETTINGS_TITLE);
			m_name.Name = "m_name";
			m_public.Name = "m_public";
			m_public.Text = "Public";
			this.Controls.Add(label);
			this.Controls.Add(m_name);
			this.Controls.Add(m_public);
			this.Size = new System.Drawing.Size(300, 80);
			// Label, name box and check box stack down the left with 6-pixel margins; only the
			// name box stretches to the right edge.
			FormLayoutEngine.layoutControl(this, "label.left=form.left+6,label.top=form.top+6,m_name.left=form.left+6,m_name.top=label.bottom+2,m_name.right=form.right-6,m_public.left=form.left+6,m_public.top=m_name.bottom+6");
		}

		public virtual string getName()
		{
			// Trimmed, so a name of only spaces is empty and isValidInput refuses it.
			return m_name.Text.Trim();
		}

		public virtual void setName(string name)
		{
			m_name.Text = name;
		}

		public virtual bool isPublic()
		{
			return m_public.Checked;
		}

		public virtual void setPublic(bool value)
		{
			m_public.Checked = value;
		}

		public virtual bool isValidInput()
		{
			return getName().Length > 0;
		}
	}
}
