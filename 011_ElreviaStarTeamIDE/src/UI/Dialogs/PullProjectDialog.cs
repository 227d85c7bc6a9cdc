/*
 * Shows a modal dialog built around a ConfigControl for pulling a group or project from StarTeam,
 * and writes the control's settings back into the association only when the result is OK. Clicking
 * OK arms a one-shot check in the Closing handler. That check keeps the dialog open if the chosen
 * working directory already holds files. The resized dialog size is kept in static fields shared
 * by instances, and StarTeamUtils.ParentWindow points at the dialog while it is shown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.StarTeam.IDE.Utils;
using Elrevia.StarTeam.IDE.UI.Controls;
 
namespace Elrevia.StarTeam.IDE.UI.Dialogs
{
	public class PullProjectDialog : System.Windows.Forms.Form
	{
		private ConfigControl configControl;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		/// <summary>
		/// Set only by the OK click, so closing through Cancel or the window's close box skips the
		/// working-directory check.
		/// </summary>
		private bool m_needsValidation = false;
		static private int initWidth = 0;
		static private int initHeight = 0;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Loaded once, when the type is first initialized, and passed to the ConfigControl
		/// constructor in InitializeComponent.
		/// </summary>
		static private readonly string INSTRUCTION = Res.getString(ResIDs.PULLPROJECTDIALOG_INSTRUCTION);

		public PullProjectDialog(StarTeamAssociation association)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.Icon = Global.StarTeamIcon;
			this.configControl.setOkButton(this.buttonOK);
			this.configControl.Association = association;
			LoadLocalizedString();
			LayoutComponents();
			this.MinimumSize = new Size(this.Size.Width,this.Size.Height);
			// Unlike the other dialogs, the limits are taken after layout: the height is fixed at
			// the laid-out height, and the width may grow to three times the laid-out width.
			this.MaximumSize = new Size(this.Size.Width*3,this.Size.Height);
			StarTeamUtils.setInitDialogSize(this,initWidth,initHeight);
		}

		
		public DialogResult ShowDialog(IWin32Window w)
		{
			return ShowDialog();
		}

		public DialogResult ShowDialog()
		{
			IWin32Window parent = StarTeamUtils.ParentWindow;
			StarTeamUtils.ParentWindow = this;
			try
			{
				DialogResult result = base.ShowDialog(parent);
				// The control's values are copied into the association only on OK; on Cancel the
				// association is left as it was.
				if (result == DialogResult.OK)
				{
					configControl.updateAssociation();
				}
				return result;
			}
			finally
			{
				StarTeamUtils.ParentWindow = parent;
			}
		}

		private void LoadLocalizedString()
		{
			buttonOK.Text = Res.getString(ResIDs.OK);
			buttonCancel.Text = Res.getString(ResIDs.CANCEL);
			this.Text = Res.getString(ResIDs.PULLPROJECTDIALOG_PULL_GROUP_OR_PROJEC);
		}

		private void LayoutComponents()
		{

			StarTeamUtils.LayoutControl( this,"buttonCancel.right=form.right-6,buttonCancel.bottom=form.bottom-12," +
							"buttonOK.right=buttonCancel.left-6,buttonOK.bottom=form.bottom-12," +
							"configControl.right=form.right,configControl.left=form.left,configControl.top=form.top," +
							"configControl.bottom=buttonOK.top-6");
			// For example, with OK at X=320, Y=296 and buttons of 90x29, this gives width
			// 320+90+6=416 and height 296+29+20+25=370.
			int width = this.buttonOK.Location.X + this.buttonCancel.Width + 6;
			int height =  this.buttonCancel.Location.Y + this.buttonCancel.Height + 20;
			height += 25;
			this.Size = new System.Drawing.Size(width,height);
		}

		public string RootProjectFile
		{
			get
			{
				// Path.GetFullPath resolves a relative path against the process's current
				// directory and throws on a null or empty path.
				return System.IO.Path.GetFullPath(configControl.RootProjectFile);
			}
		}

		private void form_Closing(object seder, System.ComponentModel.CancelEventArgs e)
		{
			if (m_needsValidation)
			{
				// Directory.GetFiles searches only the top directory, so a folder that holds only
				// subfolders passes this check.
				if ((System.IO.Directory.Exists(configControl.WorkingPath)) && 
					(System.IO.Directory.GetFiles(configControl.WorkingPath,"*.*").Length > 0))
				{
					StarTeamUtils.showErrorMessageDialog(Res.getString(ResIDs.PULLPROJECTDIALOG_LOCAL_WORKING_DIRECTORY));
					// Cancelling the close keeps the dialog open after an OK click.
					e.Cancel = true;
					// The flag is cleared after one refusal, so a following Cancel closes without
					// the check, and another OK click arms it again.
					m_needsValidation = false;
				}
			}
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			m_needsValidation = true;
		}

		private void PullProjectDialog_Resize(object sender, System.EventArgs e)
		{
			initWidth = this.Size.Width;
			initHeight = this.Size.Height;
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
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.configControl = new Elrevia.StarTeam.IDE.UI.Controls.ConfigControl(INSTRUCTION,true);
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(320, 296);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(90, 29);
			this.buttonOK.TabIndex = 7;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(416, 296);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(90, 29);
			this.buttonCancel.TabIndex = 8;
			this.buttonCancel.Text = "Cancel";
			// 
			// configControl
			// 
			this.configControl.Association = null;
			this.configControl.BackColor = System.Drawing.SystemColors.Control;
			this.configControl.FolderPath = "";
			this.configControl.Location = new System.Drawing.Point(32, 0);
			this.configControl.Name = "configControl";
			this.configControl.Size = new System.Drawing.Size(448, 288);
			this.configControl.TabIndex = 9;
			// 
			// PullProjectDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(728, 328);
			this.Controls.Add(this.configControl);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PullProjectDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Pull Group or Project from StarTeam";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.form_Closing);
			this.Resize += new System.EventHandler(this.PullProjectDialog_Resize);
			this.ResumeLayout(false);
		}
		#endregion

	}
}
