/*
 * Runs a modal Windows Forms dialog for adding, editing and removing mappings between a local
 * working path and a folder path on a VcsProject, shown as rows in a NonRelativePathControl. To
 * edit a row, a handler reads the selected row and prompts through the control. It removes the old
 * mapping, checks the new pair with FolderMappingIsConsistant, and then either restores the old
 * mapping or adds the new one and refreshes the table. Every successful add, edit or remove sets
 * m_changesMade, which makes ShowDialog call VerifyNoAlternateFolderConflicts once the dialog has
 * closed. While the dialog is open, StarTeamUtils.ParentWindow points at it, and the previous
 * value is restored afterward.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.StarTeam.IDE.Utils;
using Elrevia.StarTeam.IDE.UI.Controls;

namespace Elrevia.StarTeam.IDE.UI.Dialogs
{
	public class NonRelativePathDialog : System.Windows.Forms.Form
	{
		private NonRelativePathControl nonRelativePathControl;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonRemove;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Button buttonWorkingPath;
		private System.Windows.Forms.Button buttonFolderPath;

		/// <summary>
		/// Assigned once in the constructor and read by every button handler without a null check,
		/// so the dialog needs a non-null project.
		/// </summary>
		private VcsProject m_vcsProject = null;
        
		/// <summary>
		/// Shared by all instances and updated on every Resize; these stay 0 until some instance is
		/// resized, and later instances pass them to setInitDialogSize.
		/// </summary>
		static private int initWidth = 0;
		static private int initHeight = 0;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Stays false unless a mapping was actually added, changed or removed, so closing without
		/// edits skips the conflict check in ShowDialog.
		/// </summary>
		private bool m_changesMade = false;

		public NonRelativePathDialog(VcsProject vcsProject)
		{
			InitializeComponent();
			this.Icon = Global.StarTeamIcon;
			// The designer size is captured before LayoutComponents changes Width and Height, so
			// the minimum is the designer size, not the laid-out size.
			this.MinimumSize = new Size(this.Size.Width,this.Size.Height);
			StarTeamUtils.setInitDialogSize(this,initWidth, initHeight);
			LoadLocalizedString();
			LayoutComponents();

			m_vcsProject = vcsProject;
			// The project is handed to the control only after layout; the table has no data source
			// until this line runs.
			nonRelativePathControl.VcsProject = m_vcsProject;
		}

		private void LoadLocalizedString()
		{
			buttonAdd.Text = Res.getString(ResIDs.NONRELATIVEPATHDIALOG_ADD);
			buttonRemove.Text = Res.getString(ResIDs.NONRELATIVEPATHDIALOG_REMOVE);
			buttonClose.Text = Res.getString(ResIDs.CLOSE);
			buttonWorkingPath.Text = Res.getString(ResIDs.NONRELATIVEPATHDIALOG_WORKING_PATH);
			buttonFolderPath.Text = Res.getString(ResIDs.NONRELATIVEPATHDIALOG_FOLDER_PATH);
			this.Text = Res.getString(ResIDs.NONRELATIVEPATHDIALOG_NON_RELATIVE_WORKING_PATHS);
		}
		
		private void LayoutComponents()
		{
			// Buttons sit along the bottom: Close at the right with Remove and Add to its left,
			// and Working Path and Folder Path from the left edge; the table fills from the top
			// down to 6 pixels above Add.
			StarTeamUtils.LayoutControl(this,"buttonClose.right=form.right-6,buttonClose.bottom=form.bottom-12," +
									"buttonRemove.right=buttonClose.left-6,buttonRemove.bottom=form.bottom-12," +
									"buttonAdd.right=buttonRemove.left-6,buttonAdd.bottom=form.bottom-12," +
									"buttonWorkingPath.left=form.left+6,buttonWorkingPath.bottom=form.bottom-12," +
									"buttonFolderPath.left=buttonWorkingPath.right+6,buttonFolderPath.bottom=form.bottom-12," +
									"nonRelativePathControl.right=form.right,nonRelativePathControl.left=form.left,"+
			                        "nonRelativePathControl.top=form.top," +
									"nonRelativePathControl.bottom=buttonAdd.top-6");
			// The form is sized from Close's final position; for example, with Close at X=384,
			// Y=272 and size 80x40 this gives width 384+80+6=470 and height 272+40+20=332.
			int width = this.buttonClose.Location.X + this.buttonClose.Width + 6;
			int height =  this.buttonClose.Location.Y + this.buttonClose.Height + 20;
			this.Height = height;
			this.Width = width;
		}

		/// <summary>
		/// Does nothing unless a row is selected and the project is logged on; a cancelled or
		/// unchanged prompt also aborts before the project is touched.
		/// </summary>
		private void buttonWorkingPath_Click(object sender, System.EventArgs e)
		{
			if (!nonRelativePathControl.isRowSelected())
			{
				return;
			}

			if (!m_vcsProject.IsLoggedOn())
			{
				return;
			}

			string oldWorkingPath = nonRelativePathControl.CurrentWorkingPath;
			string folderPath = nonRelativePathControl.CurrentFolderPath;
			string newWorkingPath = this.promptForWorkingPath(oldWorkingPath);
			if (newWorkingPath == null)
			{
				return;
			}
			
			// The old mapping is removed first, so the consistency check runs against the other
			// mappings without the entry being replaced.
			m_vcsProject.RemoveNonRelativeFolderPath(oldWorkingPath);

			// make sure this is a valid mapping
			if (!this.ValidateMapping(newWorkingPath,folderPath))
			{
				// roll back the change
				m_vcsProject.AddNonRelativeFolderPath(oldWorkingPath,folderPath);
				return;
			}

			// Reached only after validation succeeds; the table is refreshed here, but not on the
			// rollback path, where the project ends up with the same mapping as before.
			m_vcsProject.AddNonRelativeFolderPath(newWorkingPath,folderPath);
			nonRelativePathControl.refreshTable();
			m_changesMade = true;

		}

		/// <summary>
		/// Works like buttonWorkingPath_Click, but keeps the working path and replaces the folder
		/// path.
		/// </summary>
		private void buttonFolderPath_Click(object sender, System.EventArgs e)
		{
			if (!nonRelativePathControl.isRowSelected())
			{
				return;
			}

			if (!m_vcsProject.IsLoggedOn())
			{
				return;
			}

			string workingPath = nonRelativePathControl.CurrentWorkingPath;
			string oldFolderPath = nonRelativePathControl.CurrentFolderPath;
			string newFolderPath = this.promptForFolderPath(oldFolderPath);

			if (newFolderPath == null)
			{
				return;
			}

			// Mappings are removed by working path, which stays the same in this handler, so one
			// removal key serves both the rollback and the new entry.
			m_vcsProject.RemoveNonRelativeFolderPath(workingPath);
			// make sure this is a valid mapping
			if (!this.ValidateMapping(workingPath,newFolderPath))
			{
				// roll back the change
				m_vcsProject.AddNonRelativeFolderPath(workingPath,oldFolderPath);
				return;
			}
			
			m_vcsProject.AddNonRelativeFolderPath(workingPath,newFolderPath);
			nonRelativePathControl.refreshTable();
			m_changesMade = true;
		}

		/// <summary>
		/// Returns null when the user cancels (the control returns null) or enters the same path,
		/// compared ignoring case; callers treat null as abort. With string.Empty as the old value,
		/// an empty reply also counts as unchanged.
		/// </summary>
		private string promptForFolderPath(string oldFolderPath)
		{
			string newFolderPath = this.nonRelativePathControl.getFolderPath(oldFolderPath);
			if (newFolderPath	== null || StarTeamUtils.equalsIgnoreCase(newFolderPath,oldFolderPath))
			{
				return null;
			}
			return newFolderPath;
		}

		/// <summary>
		/// Same rules as promptForFolderPath, applied to the working-path prompt.
		/// </summary>
		private string promptForWorkingPath(string oldWorkingPath)
		{
			string newWorkingPath = this.nonRelativePathControl.getWorkingPath(oldWorkingPath);
			if (newWorkingPath == null || StarTeamUtils.equalsIgnoreCase(newWorkingPath,oldWorkingPath))
			{
				return null;
			}
			return newWorkingPath;
		}

		/// <summary>
		/// Needs no selected row; it prompts for the working path and then the folder path, and
		/// stops at the first null. Nothing is removed first, so a rejected mapping needs no
		/// rollback.
		/// </summary>
		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			if (!m_vcsProject.IsLoggedOn())
			{
				return;
			}

			string workingPath = promptForWorkingPath(string.Empty);
			if (workingPath == null)
			{
				return;
			}

			string folderPath = promptForFolderPath(string.Empty);
			if (folderPath == null)
			{
				return;
			}

			// make sure this is a valid mapping
			if (!this.ValidateMapping(workingPath,folderPath))
			{
				return;
			}

			m_vcsProject.AddNonRelativeFolderPath(workingPath,folderPath);
			nonRelativePathControl.refreshTable();
			m_changesMade = true;
		}

		/// <summary>
		/// The arguments are passed to FolderMappingIsConsistant in reverse order (folder path
		/// first); on failure its message is formatted into the localized error text and shown
		/// before false is returned.
		/// </summary>
		private bool ValidateMapping(string working, string folderPath)
		{
			string message;
			// make sure this is a valid mapping
			if (!m_vcsProject.FolderMappingIsConsistant(folderPath,working,out message))
			{
				StarTeamUtils.showErrorMessageDialog(String.Format(Res.getString(ResIDs.NONRELATIVEPATHDIALOG_INCONSISTANT_MAPPING),message));
				return false;
			}
			return true;
		}

		private void buttonRemove_Click(object sender, System.EventArgs e)
		{
			if (!nonRelativePathControl.isRowSelected())
			{
				return;
			}

			// remove the selected mapping
			string workingPath = nonRelativePathControl.CurrentWorkingPath;
			// Removal is keyed by the working path of the selected row only.
			m_vcsProject.RemoveNonRelativeFolderPath(workingPath);
			nonRelativePathControl.refreshTable();

			// set this flag so the folder mappings are checked for conflicts when the dialog closes
			m_changesMade = true;
		}
		private void NonRelativePathDialog_Resize(object sender, System.EventArgs e)
		{
			// Records the current size so later dialogs can be opened at it.
			initWidth = this.Size.Width;
			initHeight = this.Size.Height;
		}

		/// <summary>
		/// The window argument is ignored; the owner always comes from StarTeamUtils.ParentWindow.
		/// </summary>
		public DialogResult ShowDialog(IWin32Window w)
		{
			return ShowDialog();
		}

		public DialogResult ShowDialog()
		{
			IWin32Window parent = StarTeamUtils.ParentWindow;
			// The dialog becomes the parent for any windows opened while it is showing; the
			// finally block restores the previous parent even if ShowDialog or the verification
			// throws.
			StarTeamUtils.ParentWindow = this;
			try
			{
				DialogResult result = base.ShowDialog(parent);
				// Verification runs after the window closes, whatever result the user chose.
				if (m_changesMade)
				{
					m_vcsProject.VerifyNoAlternateFolderConflicts();
				}
				return result;
			}
			finally
			{
				StarTeamUtils.ParentWindow = parent;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.nonRelativePathControl = new Elrevia.StarTeam.IDE.UI.Controls.NonRelativePathControl();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.buttonRemove = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.buttonWorkingPath = new System.Windows.Forms.Button();
			this.buttonFolderPath = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// nonRelativePathControl
			// 
			this.nonRelativePathControl.Location = new System.Drawing.Point(8, 16);
			this.nonRelativePathControl.Name = "nonRelativePathControl";
			this.nonRelativePathControl.Size = new System.Drawing.Size(440, 232);
			this.nonRelativePathControl.TabIndex = 0;
			this.nonRelativePathControl.VcsProject = null;
			// 
			// buttonAdd
			// 
			this.buttonAdd.Location = new System.Drawing.Point(208, 272);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(80, 40);
			this.buttonAdd.TabIndex = 1;
			this.buttonAdd.Text = "&Add";
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// buttonRemove
			// 
			this.buttonRemove.Location = new System.Drawing.Point(296, 272);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new System.Drawing.Size(80, 40);
			this.buttonRemove.TabIndex = 2;
			this.buttonRemove.Text = "R&emove";
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(384, 272);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(80, 40);
			this.buttonClose.TabIndex = 3;
			this.buttonClose.Text = "&Close";
			// 
			// buttonWorkingPath
			// 
			this.buttonWorkingPath.Location = new System.Drawing.Point(0, 272);
			this.buttonWorkingPath.Name = "buttonWorkingPath";
			this.buttonWorkingPath.Size = new System.Drawing.Size(80, 40);
			this.buttonWorkingPath.TabIndex = 4;
			this.buttonWorkingPath.Text = "&Working Path";
			this.buttonWorkingPath.Click += new System.EventHandler(this.buttonWorkingPath_Click);
			// 
			// buttonFolderPath
			// 
			this.buttonFolderPath.Location = new System.Drawing.Point(88, 272);
			this.buttonFolderPath.Name = "buttonFolderPath";
			this.buttonFolderPath.Size = new System.Drawing.Size(80, 40);
			this.buttonFolderPath.TabIndex = 5;
			this.buttonFolderPath.Text = "&Folder Path";
			this.buttonFolderPath.Click += new System.EventHandler(this.buttonFolderPath_Click);
			// 
			// NonRelativePathDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(556, 327);
			this.Controls.Add(this.buttonFolderPath);
			this.Controls.Add(this.buttonWorkingPath);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonRemove);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.nonRelativePathControl);
			this.CancelButton = this.buttonClose;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NonRelativePathDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Manage Non-relative Working Paths";
			this.Resize += new System.EventHandler(this.NonRelativePathDialog_Resize);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
