/*
 * Lets the user pick a StarTeam folder in a modal form: a message panel above a FolderTree, with
 * OK and Cancel. The tree is not created by the designer code but by LayoutComponents. It is
 * rooted at the root folder of the given folder's view and starts with that folder selected.
 * SelectedFolder reads and writes the tree's selection, so callers read it once the dialog returns
 * OK. ShowDialog swaps StarTeamUtils.ParentWindow in the same way as the other dialogs, and the
 * static fields remember the last size.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using com.elrevia.starteam.gui;
using com.elrevia.starteam;
using com.quavavio.util;
using Elrevia.StarTeam.IDE.Utils;
using sbc = com.quavavio.starteam.vts.comm.Command;

namespace Elrevia.StarTeam.IDE.UI.Dialogs
{
	using com.quavavio.starteam;
	public class FolderDialog : System.Windows.Forms.Form
	{
		#region members
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private com.elrevia.starteam.gui.FolderTree folderTree;
		private Elrevia.StarTeam.IDE.UI.Controls.TextArea panelMsg;
		private System.ComponentModel.Container components = null;

		private static int initHeight = 0;
		private static int initWidth  = 0;

		#endregion

		#region constructor
		public FolderDialog( com.quavavio.starteam.Folder folder, string msg )
		{
			//
			// Required for Windows Form Designer support
			InitializeComponent();

			this.Icon = Global.StarTeamIcon;

			// The minimum comes from the designer size, before LayoutComponents adds the tree and
			// resizes the form.
			this.MinimumSize = new System.Drawing.Size( this.Size.Width, this.Size.Height );

			StarTeamUtils.setInitDialogSize( this, initWidth, initHeight );

			LoadLocalizedString();
			// The folder is dereferenced here, so it must be non-null and belong to a view.
			LayoutComponents( folder, msg );
		}

		#endregion constructor

		#region public methods

		public Folder SelectedFolder
		{
			get
			{
				return folderTree.getSelectedFolder();
			}
			set
			{
				Folder folder = value;
				folderTree.setSelectedFolder( folder );
			}
		}


		public System.Windows.Forms.DialogResult ShowDialog( System.Windows.Forms.IWin32Window w )
		{
			return this.ShowDialog();
		}

		public new System.Windows.Forms.DialogResult ShowDialog()
		{
			System.Windows.Forms.IWin32Window	parentWindow = StarTeamUtils.ParentWindow;
			StarTeamUtils.ParentWindow = this;
			try
			{
				return base.ShowDialog( parentWindow );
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
			this.buttonOK.Text			= Res.getString( ResIDs.OK );			
			this.buttonCancel.Text		= Res.getString( ResIDs.CANCEL );

			this.Text					= Res.getString( ResIDs.FOLDERDIALOG_SELECT_STARTEAM_FOLDER );
		}

		private void LayoutComponents( com.quavavio.starteam.Folder folder, string msg )
		{
			// The tree is built at run time rather than in InitializeComponent. The constraint
			// string below refers to it by the name set here.
			this.folderTree = new com.elrevia.starteam.gui.FolderTree();

			// Rooting at the view's root lets the user move anywhere in the view, not only below
			// the given folder.
			folderTree.setRootFolder( folder.getView().getRootFolder() );

			folderTree.setSelectedFolder( folder );
            folderTree.Name = "folderTree";
            this.Controls.Add(this.folderTree);

			panelMsg.Message = msg;
			
			// The message spans the top with 6 px margins. The tree runs from 12 px below the
			// message to 6 px above OK, and OK sits 6 px left of Cancel.
			StarTeamUtils.LayoutControl( this,
				"buttonCancel.right=form.right-6,buttonCancel.bottom=form.bottom-12," +
				"buttonOK.right=buttonCancel.left-6,buttonOK.bottom=form.bottom-12," +
				"panelMsg.left=form.left+6,panelMsg.right=form.right-6,panelMsg.top=form.top+6," +
				"folderTree.left=form.left+6,folderTree.right=form.right-6,folderTree.top=panelMsg.bottom+12," +
				"folderTree.bottom=buttonOK.top-6" );


			// For example, Cancel at X=192 with width 90 gives Width 288, and at Y=344 with height
			// 29 gives Height 393.
			int width = buttonCancel.Location.X + buttonCancel.Width + 6;
			int height = buttonCancel.Location.Y + buttonCancel.Height + 20;

			this.Height = height;
			this.Width  = width;
		}

		private void FolderDialog_Resize(object sender, System.EventArgs e)
		{
			// The size is kept in this class's statics for the next FolderDialog.
			initWidth = this.Size.Width;
			initHeight = this.Size.Height;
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
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelMsg = new Elrevia.StarTeam.IDE.UI.Controls.TextArea();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(96, 344);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(90, 29);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(192, 344);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 29);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            // 
            // panelMsg
            // 
            this.panelMsg.Location = new System.Drawing.Point(8, 8);
            this.panelMsg.Name = "panelMsg";
            this.panelMsg.Size = new System.Drawing.Size(280, 16);
            this.panelMsg.TabIndex = 10;
            // 
            // FolderDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(291, 383);
            this.Controls.Add(this.panelMsg);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FolderDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select a StarTeam Folder";
            this.Resize += new System.EventHandler(this.FolderDialog_Resize);
            this.ResumeLayout(false);

        }
		#endregion

		#endregion // private methods
	}
}
