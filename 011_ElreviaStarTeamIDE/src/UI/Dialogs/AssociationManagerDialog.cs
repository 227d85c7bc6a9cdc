/*
 * Shows an AssociationManagerControl in a modal form and acts on the VcsProject objects selected
 * in it: Edit, Disconnect and Manage Non-relative Paths. The constructor builds the designer
 * controls, restores the size remembered in the static fields, localizes the text, lays the
 * controls out, and only then hands the control this form and the current project. While the
 * dialog is open, ShowDialog makes this form the shared StarTeamUtils.ParentWindow, so the
 * ConfigDialog opened by Edit is owned by it. The old owner is restored afterwards. Each change to
 * the row selection recomputes which buttons are enabled.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using com.elrevia.starteam;
using com.quavavio.util;
using Elrevia.StarTeam.IDE.UI.Controls;
using Elrevia.StarTeam.IDE.Utils;
using sbc = com.quavavio.starteam.vts.comm.Command;

namespace Elrevia.StarTeam.IDE.UI.Dialogs
{
	using com.quavavio.starteam;
	public class AssociationManagerDialog : System.Windows.Forms.Form
	{
		#region members
		private System.Windows.Forms.Button buttonEdit;
		private System.Windows.Forms.Button buttonDisConnect;
		private System.Windows.Forms.Button buttonNonRelative;
		private System.Windows.Forms.Button buttonClose;
		private Elrevia.StarTeam.IDE.UI.Controls.AssociationManagerControl associationManagerControl;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The size is shared by every instance of this dialog. It is updated on each Resize and
		/// passed to setInitDialogSize, so a newly opened dialog can start at the last size used;
		/// both values are zero until the first Resize.
		/// </summary>
		private static int initHeight = 0;
		private static int initWidth  = 0;

		#endregion

		#region constructor
		public AssociationManagerDialog( VcsProject currentVcsProject )
		{
			//
			// Required for Windows Form Designer support
			InitializeComponent();

			this.Icon = Global.StarTeamIcon;

			// The minimum is taken from the designer size before the remembered size is applied,
			// so a restored size cannot shrink the form below it.
			this.MinimumSize = new System.Drawing.Size( this.Size.Width, this.Size.Height );

			StarTeamUtils.setInitDialogSize( this, initWidth, initHeight );

			LoadLocalizedString();
			LayoutComponents();

			associationManagerControl.Initialize( this );
			associationManagerControl.CurrentVcsProject = currentVcsProject;
		}

		#endregion constructor

		#region public methods

		/// <summary>
		/// The owner argument is ignored. The parameterless ShowDialog below always takes its owner
		/// from StarTeamUtils.ParentWindow.
		/// </summary>
		public System.Windows.Forms.DialogResult ShowDialog( System.Windows.Forms.IWin32Window w )
		{
			return this.ShowDialog();
		}

		public new System.Windows.Forms.DialogResult ShowDialog()
		{
			// The previous global parent is saved so that the finally block can put it back even
			// if showing the dialog throws. Nested dialogs opened meanwhile see this form as their
			// parent.
			System.Windows.Forms.IWin32Window	parentWindow = StarTeamUtils.ParentWindow;
			StarTeamUtils.ParentWindow = this;
			try
			{
				System.Windows.Forms.DialogResult result = base.ShowDialog( parentWindow );
				// The folder tree is reset whatever the dialog result, but only when an item list
				// control instance exists.
				if ( ItemListTBControl.getInstance() != null )
				{
					ItemListTBControl.getInstance().FolderTreeControl.ResetAfterManageAssociations();
				}
				return result;
			}
			finally
			{
				StarTeamUtils.ParentWindow = parentWindow;
			}
		}

		#endregion

		#region private methods

		#region GUI method


		private void LoadLocalizedString()
		{
			this.buttonEdit.Text			= Res.getString( ResIDs.ASSOCIATIONMANAGERDIALOG_EDIT );
			this.buttonDisConnect.Text		= Res.getString( ResIDs.ASSOCIATIONMANAGERDIALOG_DISCONNECT );
			this.buttonClose.Text			= Res.getString( ResIDs.CLOSE );
			this.buttonNonRelative.Text		= Res.getString( ResIDs.ASSOCIATIONMANAGERDIALOG_MANAGE_NON_RELATIVE );

			this.Text						= Res.getString( ResIDs.ASSOCIATIONMANAGERDIALOG_MANAGE_ASSOCIATIONS );
		}

		private void LayoutComponents()
		{
			// The buttons sit 12 px above the bottom edge. Edit, Disconnect and Non-relative run
			// from the left with 6 px gaps, and Close is pinned to the right. The grid fills the
			// rest of the form down to 6 px above Close.
			StarTeamUtils.LayoutControl( this,
				"buttonClose.right=form.right-6,buttonClose.bottom=form.bottom-12," +
				"buttonEdit.left=form.left+6,buttonEdit.bottom=form.bottom-12," +
				"buttonDisConnect.left=buttonEdit.right+6,buttonDisConnect.bottom=form.bottom-12," +
				"buttonNonRelative.left=buttonDisConnect.right+6,buttonNonRelative.bottom=form.bottom-12," +
				"associationManagerControl.right=form.right,associationManagerControl.left=form.left," +
				"associationManagerControl.top=form.top,associationManagerControl.bottom=buttonClose.top-6" );


			// The form size follows from where Close ended up. For example, Close at X=552 with
			// width 120 gives Width 678, and at Y=272 with height 32 gives Height 324.
			int width = buttonClose.Location.X + buttonClose.Width + 6;
			int height = buttonClose.Location.Y + buttonClose.Height + 20;
			

			this.Height = height;
			this.Width  = width;
		}

		private void buttonEdit_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Edit works on the control's current project, not on the selection list;
				// setButtonStatus enables Edit only when exactly one row is selected.
				VcsProject vcsProject = associationManagerControl.CurrentVcsProject;

				/*
				 * For those VcsProject's who has an Association with an empty
				 * RootWorkingPath, We have to re-find the RootWorkingPath.
				 */
				if ( StarTeamUtils.isEmpty( vcsProject.Association.RootWorkingPath ) )
				{
					vcsProject.Association.RootWorkingPath = VcsProject.UIUpdater.FindRootWorkingPath( vcsProject );
				}

				// With isPlace false, ConfigDialog shows the edit-association instructions and
				// writes the association back itself when OK is pressed. The table is refreshed
				// whatever the result. Any exception from these steps is shown as an error message
				// instead of being thrown further.
				ConfigDialog dialog = new ConfigDialog( vcsProject, false );
				dialog.ShowDialog( StarTeamUtils.ParentWindow );
				dialog.Dispose();

				associationManagerControl.refreshTable();
			}
			catch ( Exception ex )
			{
				StarTeamUtils.showErrorMessage( ex );
			}
		}

		private void buttonDisConnect_Click(object sender, System.EventArgs e)
		{
			ArrayList vcsProjects = associationManagerControl.getSelectedVcsProjects();
			// Only a disconnect of several projects asks for confirmation; a single selection is
			// disconnected at once.
			if( vcsProjects.Count > 1 )
			{
				if ( !StarTeamUtils.showQuestionMessage( Res.getString(ResIDs.ASSOCIATIONMANAGERDIALOG_DISCONNECT_PROJECTS ) ) )
				{
					return;
				}
			}

		
			System.Collections.IEnumerator enumerator = vcsProjects.GetEnumerator();
			while ( enumerator.MoveNext() )
			{
				VcsProject vcsProject = enumerator.Current as VcsProject;
				vcsProject.Disconnect();
			}

			associationManagerControl.refreshTable();
		}

		private void buttonNonRelative_Click(object sender, System.EventArgs e)
		{
			// setButtonStatus enables this button only for a single selection whose project is
			// associated.
			VcsProject vcsProject = associationManagerControl.CurrentVcsProject;
			StarTeamOperations.ManageNonRelativePaths( vcsProject );
		}

		private void AssociationManagerDialog_Resize(object sender, System.EventArgs e)
		{
			// The current size is kept for the next instance of this dialog.
			initWidth = this.Size.Width;
			initHeight = this.Size.Height;
		}
		private void associationManagerControl_mouseClick(object sender, System.EventArgs e)
		{
			setButtonStatus();
		}

		private void associationManagerControl_rowSelectionChanged(object sender, System.EventArgs e)
		{
			setButtonStatus();
		}

		/// <summary>
		/// The rules are: nothing selected disables all three buttons; Edit needs exactly one row;
		/// Disconnect needs every selected project to be associated; Non-relative needs exactly one
		/// associated project. For example, two associated rows give Edit off, Disconnect on and
		/// Non-relative off.
		/// </summary>
		private void setButtonStatus()
		{
			ArrayList vcsProjects = associationManagerControl.getSelectedVcsProjects();
			if ( vcsProjects.Count == 0 )
			{
				this.buttonEdit.Enabled = false;
				this.buttonDisConnect.Enabled = false;
				this.buttonNonRelative.Enabled = false;
				return;
			}

			if ( vcsProjects.Count == 1 )
			{
				this.buttonEdit.Enabled = true;
			}
			else
			{
				this.buttonEdit.Enabled = false;
			}

			System.Collections.IEnumerator enumerator = vcsProjects.GetEnumerator();
			while ( enumerator.MoveNext() )
			{
				VcsProject vcsProject = enumerator.Current as VcsProject;
				// The first unassociated project disables both buttons and ends the check.
				if ( ! vcsProject.isAssociated() )
				{
					this.buttonDisConnect.Enabled = false;
					this.buttonNonRelative.Enabled = false;
					return;
				}
			}

			this.buttonDisConnect.Enabled = true;

			if ( vcsProjects.Count == 1 )
			{
				this.buttonNonRelative.Enabled = true;
			}
			else
			{
				this.buttonNonRelative.Enabled = false;
			}
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
				{
                    components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.associationManagerControl = new Elrevia.StarTeam.IDE.UI.Controls.AssociationManagerControl();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonDisConnect = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonNonRelative = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // associationManagerControl
            // 
            this.associationManagerControl.Location = new System.Drawing.Point(16, 16);
            this.associationManagerControl.Name = "associationManagerControl";
            this.associationManagerControl.Size = new System.Drawing.Size(664, 232);
            this.associationManagerControl.TabIndex = 0;
            this.associationManagerControl.rowSelectionChanged += new System.EventHandler(this.associationManagerControl_rowSelectionChanged);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Location = new System.Drawing.Point(24, 272);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(120, 32);
            this.buttonEdit.TabIndex = 1;
            this.buttonEdit.Text = "&Edit";
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonDisConnect
            // 
            this.buttonDisConnect.Location = new System.Drawing.Point(168, 272);
            this.buttonDisConnect.Name = "buttonDisConnect";
            this.buttonDisConnect.Size = new System.Drawing.Size(120, 32);
            this.buttonDisConnect.TabIndex = 2;
            this.buttonDisConnect.Text = "&Disconnect";
            this.buttonDisConnect.Click += new System.EventHandler(this.buttonDisConnect_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(552, 272);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(120, 32);
            this.buttonClose.TabIndex = 4;
            this.buttonClose.Text = "&Close";
            // 
            // buttonNonRelative
            // 
            this.buttonNonRelative.Location = new System.Drawing.Point(304, 272);
            this.buttonNonRelative.Name = "buttonNonRelative";
            this.buttonNonRelative.Size = new System.Drawing.Size(120, 32);
            this.buttonNonRelative.TabIndex = 3;
            this.buttonNonRelative.Text = "&Manage Non-relative Paths";
            this.buttonNonRelative.Click += new System.EventHandler(this.buttonNonRelative_Click);
            // 
            // AssociationManagerDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(688, 312);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonNonRelative);
            this.Controls.Add(this.buttonDisConnect);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.associationManagerControl);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AssociationManagerDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Manage Associations";
            this.Resize += new System.EventHandler(this.AssociationManagerDialog_Resize);
            this.ResumeLayout(false);

        }
		#endregion

		#endregion // private methods
	}
}
