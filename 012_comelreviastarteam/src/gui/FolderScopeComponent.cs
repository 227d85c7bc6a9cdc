using System.Windows.Forms;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// Picks how far a label operation on a folder reaches: the folder only, the folder and its
	/// items, or everything in its subtree (the Label.SCOPE_ values).
	/// </summary>
	public class FolderScopeComponent : GroupBox
	{
		private RadioButton[] m_radios;

		public FolderScopeComponent()
		{
			string[] keys = { ResIDs.FOLDER_SCOPE_FOLDER_ONLY_RADIO_ACTION, ResIDs.FOLDER_SCOPE_FOLDER_AND_ITEMS_RADIO_ACTION, ResIDs.FOLDER_SCOPE_EVERYTHING_IN_SUBTREE_RADIO_ACTION };
			m_radios = new RadioButton[keys.Length];
			for (int i = 0; i < keys.Length; i++)
			{
				m_radios[i] = new RadioButton();
				m_radios[i].Text = Res.getActionInfo(keys[i]).getText();
				m_radios[i].Location = new System.Drawing.Point(8, 18 + i * 24);
				m_radios[i].Size = new System.Drawing.Size(280, 22);
				this.Controls.Add(m_radios[i]);
			}
			this.Size = new System.Drawing.Size(300, 18 + keys.Length * 24 + 6);
			setInitialScope(0);
		}

		public virtual void setInitialScope(int scope)
		{
			if (scope >= 0 && scope < m_radios.Length)
				m_radios[scope].Checked = true;
		}

		public virtual int getScope()
		{
			for (int i = 0; i < m_radios.Length; i++)
				if (m_radios[i].Checked)
					return i;
			return 0;
		}
	}
}
