/*
 * Edits one VcsProject's StarTeam association in a modal form that wraps a ConfigControl with OK
 * and Cancel. The constructor picks the instruction text before InitializeComponent runs, because
 * the designer code passes dialogInstructions into the ConfigControl constructor. OK starts
 * disabled and is handed to the control through setOkButton. ShowDialog writes the control's
 * values to the association, marks the project dirty and refetches it, and does these three steps
 * only when the result is OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using com.elrevia.starteam;
using Elrevia.StarTeam.IDE.Utils;
using sbc = com.quavavio.starteam.vts.comm.Command;

namespace Elrevia.StarTeam.IDE.UI.Dialogs
{
	using com.quavavio.starteam;
	public class ConfigDialog : System.Windows.Forms.Form
	{
		#region members
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private Elrevia.StarTeam.IDE.UI.Controls.ConfigControl configControl;
		/// <summary>
		/// Must be set before InitializeComponent, which reads it when it creates configControl.
		/// </summary>
		private string				dialogInstructions;
		private static int initHeight = 0;
		private static int initWidth  = 0;

		private VcsProject m_vcsProject;
		private System.ComponentModel.Container components = null;

		#endregion

		#region constructor
		public ConfigDialog( VcsProject vcsProject, bool isPlace)
		{
			// A project counts as a group when it is the static ParentProject itself. It uses the
			// group when a parent exists and its UsesParent flag is set.
			bool isGroup = VcsProject.ParentProject != null &&
				vcsProject == VcsProject.ParentProject;

			bool usesGroup = VcsProject.ParentProject != null && vcsProject.UsesParent;
			string projOrGroup = isGroup ? "group" : "project";

			// isPlace takes priority over usesGroup. Both format strings get the word "group" or
			// "project" for two placeholders.
			if ( isPlace )
			{
				dialogInstructions = String.Format( Res.getString( ResIDs.CONFIGDIALOG_PLACE_PROJECT ), projOrGroup, projOrGroup );
			}
			else if( usesGroup )
			{
				dialogInstructions = Res.getString( ResIDs.CONFIGDIALOG_USE_GROUP );
			}
			else
			{
				dialogInstructions = String.Format( Res.getString( ResIDs.CONFIGDIALOG_EDIT_ASSOCIATION ), projOrGroup, projOrGroup );
			}

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// For a path like C:\src\App\App.csproj, the title gets "App.csproj", IDEProjectName
			// gets "App" and BaseWorkingPath gets "C:\src\App".
			string projectFileNameWithExt = System.IO.Path.GetFileName( vcsProject.ProjectFilePath );
			this.Text = String.Format( Res.getString( ResIDs.CONFIGDIALOG_STARTEAM_ASSOCIATION ), projectFileNameWithExt );

			this.Icon = Global.StarTeamIcon;

			configControl.setOkButton( buttonOK );
			configControl.Association = vcsProject.Association;
			configControl.IDEProjectName = System.IO.Path.GetFileNameWithoutExtension( vcsProject.ProjectFilePath );
			configControl.BaseWorkingPath = System.IO.Path.GetDirectoryName( vcsProject.ProjectFilePath );

			// Projects that take their settings from the group cannot change the server fields
			// here.
			if ( usesGroup )
			{
				configControl.makeServerComponentsRO();
			}

			m_vcsProject = vcsProject;

			LoadLocalizedString();
			LayoutComponents();			

			// The laid-out size is the minimum. The width may grow to three times that, but the
			// height is fixed, so the form can only be resized horizontally.
			this.MinimumSize = new System.Drawing.Size( this.Size.Width, this.Size.Height );
			this.MaximumSize = new System.Drawing.Size( this.Size.Width * 3, this.Size.Height );

			// The remembered size is applied after the limits are set, so it is held within them.
			StarTeamUtils.setInitDialogSize( this, initWidth, initHeight );
		}
		

		#endregion

		#region public methods

		/// <summary>
		/// Reads the control's current value, including any edits not yet written back by
		/// updateAssociation.
		/// </summary>
		public string getRootWorkingPath()
		{
			return configControl.RootWorkingPath;
		}

		/// <summary>
		/// The owner is ignored; the parameterless overload takes it from
		/// StarTeamUtils.ParentWindow.
		/// </summary>
		public System.Windows.Forms.DialogResult ShowDialog( System.Windows.Forms.IWin32Window w )
		{
			return this.ShowDialog();
		}
		public new System.Windows.Forms.DialogResult ShowDialog()
		{
			System.Windows.Forms.IWin32Window	parentWindow	= StarTeamUtils.ParentWindow;
			StarTeamUtils.ParentWindow = this;
			try
			{
				System.Windows.Forms.DialogResult result = base.ShowDialog( parentWindow );
				if ( result == System.Windows.Forms.DialogResult.OK )
				{
					// The order matters: the association is updated first, then the project is
					// marked dirty and reloaded from the updated association.
					configControl.updateAssociation();
					VcsProject.UIUpdater.MarkProjectAsDirty( m_vcsProject );
					m_vcsProject.RefetchFromAssociation();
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

		#region GUI methods

		private void LoadLocalizedString()
		{
			this.buttonOK.Text			= Res.getString( ResIDs.OK );			
			this.buttonCancel.Text		= Res.getString( ResIDs.CANCEL );
		}

		private void LayoutComponents()
		{
			StarTeamUtils.LayoutControl( this,
				"buttonCancel.right=form.right-6,buttonCancel.bottom=form.bottom-12," +
				"buttonOK.right=buttonCancel.left-6,buttonOK.bottom=form.bottom-12," +
				"configControl.right=form.right,configControl.left=form.left," +
				"configControl.top=form.top,configControl.bottom=buttonOK.top-6" );


			int width = buttonCancel.Location.X + buttonCancel.Width + 6;
			int height = buttonCancel.Location.Y + buttonCancel.Height + 20;
			// This adds 25 px more than the formula in the other dialogs. For example, Cancel at
			// Y=272 with height 29 gives 321, and then 346.
			height += 25;

			this.Height = height;
			this.Width  = width;
		}

		private void ConfigDialog_Resize(object sender, System.EventArgs e)
		{
			// The size is kept in this class's own statics for the next ConfigDialog.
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
            this.configControl = new Elrevia.StarTeam.IDE.UI.Controls.ConfigControl(dialogInstructions, false);
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Enabled = false;
            this.buttonOK.Location = new System.Drawing.Point(312, 272);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(90, 29);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(408, 272);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 29);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            // 
            // configControl
            // 
            this.configControl.Association = null;
            this.configControl.BackColor = System.Drawing.SystemColors.Control;
            this.configControl.FolderPath = "";
            this.configControl.Location = new System.Drawing.Point(16, 8);
            this.configControl.Name = "configControl";
            this.configControl.Size = new System.Drawing.Size(480, 256);
            this.configControl.TabIndex = 0;
            // 
            // ConfigDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(728, 304);
            this.Controls.Add(this.configControl);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Resize += new System.EventHandler(this.ConfigDialog_Resize);
            this.ResumeLayout(false);

        }
		#endregion

		#endregion // private methods
	}
}
