using System.Windows.Forms;
using com.quavavio.starteam;
using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// Makes a new folder: the user picks the parent in the view's folder tree and names the
	/// folder; finishing creates it on the server.
	/// </summary>
	public class NewFolderWizard
	{
		private ParentFolderControl m_parentPage;
		private TextBox m_name = new TextBox();
		private Folder m_newFolder = null;

		private NewFolderWizard(Folder root, Folder selected)
		{
			m_parentPage = new ParentFolderControl(root);
			m_parentPage.setSelectedFolder(selected);
		}

		public static string getNoRightsMsg()
		{
			return Res.getString(ResIDs.NO_ACCESS_RIGHTS_ERROR_MSG);
		}

		public static NewFolderWizard create(ItemContainer container, Folder root, Folder selected)
		{
			return new NewFolderWizard(root, selected);
		}

		/// <summary>
		/// Shows the wizard; true when a folder was made.
		/// </summary>
		public virtual bool showWizard()
		{
			UserControl page = new UserControl();
			System.Windows.Forms.Label nameLabel = new System.Windows.Forms.Label();
			nameLabel.Name = "nameLabel";
			nameLabel.Text = Res.getString(ResIDs.NEW_FOLDER_WIZARD_NAME_TITLE);
			m_name.Name = "name";
			m_name.Text = Res.getString(ResIDs.NEW_FOLDER);
			m_parentPage.Name = "parent";
			page.Controls.Add(m_parentPage);
			page.Controls.Add(nameLabel);
			page.Controls.Add(m_name);
			page.Size = new System.Drawing.Size(500, 400);
			// The folder tree fills the page above the name row; the name box runs from the label
			// to the right edge, 6 pixels in.
			FormLayoutEngine.layoutControl(page, "parent.left=form.left,parent.top=form.top,parent.right=form.right,parent.bottom=nameLabel.top-6,nameLabel.left=form.left+6,nameLabel.bottom=form.bottom-6,name.left=nameLabel.right+6,name.top=nameLabel.top,name.right=form.right-6");
			OkCancelDialog dialog = new OkCancelDialog(Res.getString(ResIDs.NEW_FOLDER_WIZARD_TITLE));
			dialog.addCenterControl(page);
			dialog.ShowDialog();
			Folder parent = m_parentPage.getSelectedFolder();
			// Cancel, no parent or a blank name makes no folder, and showWizard then returns
			// false.
			if (dialog.getIsOK() && parent != null && m_name.Text.Trim().Length > 0)
			{
				// The trimmed name is passed for both string arguments.
				m_newFolder = new Folder(parent, m_name.Text.Trim(), m_name.Text.Trim());
				m_newFolder.update();
			}
			dialog.Dispose();
			return m_newFolder != null;
		}

		public virtual Folder getNewFolder()
		{
			return m_newFolder;
		}
	}
}
