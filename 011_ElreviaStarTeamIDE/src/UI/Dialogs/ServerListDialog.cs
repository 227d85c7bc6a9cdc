/*
 * Shows a modal dialog that lists the socket-based servers from the shared server list, sorted,
 * and lets the user add, delete or edit them. The constructor builds the controls, lays them out,
 * loads localized text and fills the list. Each confirmed add, delete or properties edit rebuilds
 * the list from the shared server list. While the dialog is shown, it sets itself as the shared
 * parent window and restores the previous value afterwards.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Elrevia.StarTeam.IDE.UI.Dialogs
{
	public class ServerListDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Button buttonProperties;
		private System.Windows.Forms.ListBox listBoxServers;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		/// <summary>
		/// Names the button whose left edge bounds the list box's right edge. It is spliced into
		/// the layout string, so it must be set before LayoutComponents runs.
		/// </summary>
		private string maxButtonWidthName;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ServerListDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			maxButtonWidthName = "buttonProperties";
			LayoutComponents();
			LoadLocalizedString();
			Icon = Global.StarTeamIcon;
			// Besides filling the list, this sets whether Delete and Properties are enabled.
			RefreshServerList();
		}

        /// <summary>
        /// The owner argument is ignored. The owner is always the shared parent window, as chosen
        /// by the parameterless overload.
        /// </summary>
        public DialogResult ShowDialog(IWin32Window w)
        {
            return ShowDialog();
        }

        /// <summary>
        /// Hides Form.ShowDialog(). The current shared parent becomes the owner, and this dialog
        /// becomes the shared parent until it closes.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            IWin32Window parentWindow = Elrevia.StarTeam.IDE.Utils.StarTeamUtils.ParentWindow;
            Elrevia.StarTeam.IDE.Utils.StarTeamUtils.ParentWindow = this;
            try
            {
                return base.ShowDialog(parentWindow);
            }
            finally
            {
                // Runs in finally, so the previous parent is restored even if showing the dialog
                // throws.
                Elrevia.StarTeam.IDE.Utils.StarTeamUtils.ParentWindow = parentWindow;
            }
        }

		private void LoadLocalizedString()
		{
			buttonAdd.Text = Res.getString(ResIDs.SERVERLISTDIALOG_ADD_SERVER);
			buttonDelete.Text = Res.getString(ResIDs.SERVERLISTDIALOG_DELETE_SERVER);
			buttonProperties.Text = Res.getString(ResIDs.SERVERLISTDIALOG_SERVER__PROPERTIES);

			buttonOK.Text = Res.getString(ResIDs.OK);
			buttonCancel.Text = Res.getString(ResIDs.CANCEL);

			Text = Res.getString(ResIDs.SERVERLISTDIALOG_STARTEAM_SERVERS);
		}

		private void LayoutComponents()
		{
			// Each comma-separated term ties one edge to the form or to another control, plus a
			// pixel offset. For example, buttonDelete.top=buttonAdd.bottom+6 stacks Delete 6 px
			// below Add, and the list box ends 6 px left of buttonProperties.
			Elrevia.StarTeam.IDE.Utils.StarTeamUtils.LayoutControl(this,
				"buttonAdd.right=form.right-6,buttonAdd.top=form.top+6," +
				"buttonAdd.left=listBoxServers.right+6, "+
				"buttonDelete.right=form.right-6,buttonDelete.top=buttonAdd.bottom+6," +
				"buttonDelete.left=listBoxServers.right+6, "+
				"buttonProperties.right=form.right-6,buttonProperties.top=buttonDelete.bottom+6,"+
				"buttonCancel.bottom=buttonOK.top-6,buttonCancel.right=form.right-6,"+
				"buttonOK.bottom=form.bottom-12,buttonOK.right=form.right-6,"+
				"listBoxServers.right=" + maxButtonWidthName + ".left-6,listBoxServers.left=form.left+6,listBoxServers.top=form.top+6," +
				"listBoxServers.bottom=form.bottom");
		}


		public com.quavavio.starteam.ServerInfo getSelectedServer()
		{
			// List items are plain description strings, so the server is looked up again by its
			// description.
			string serverDesc = (string) listBoxServers.SelectedItem;
			if(Elrevia.StarTeam.IDE.Utils.StarTeamUtils.isEmpty(serverDesc))
				return null;
			return Elrevia.StarTeam.IDE.Utils.StarTeamUtils.getServerInfo(serverDesc);
		}


		private void RefreshServerList()
		{
			listBoxServers.Items.Clear();
			// Only socket-based servers are listed, so this dialog never shows other entries.
			com.quavavio.starteam.ServerInfo[] serverList = Elrevia.StarTeam.IDE.Utils.StarTeamUtils.getServerList().getSocketBasedServers();
			Elrevia.StarTeam.IDE.Utils.StarTeamComparers.sortServerInfo(serverList);
			for(int i=0;  i<serverList.Length; i++)
				listBoxServers.Items.Add(serverList[i].getDescription());

			// With at least one server, the first is selected and both buttons are enabled. With
			// none, they are disabled so their handlers never run without a selection.
			if(serverList.Length > 0)
			{
				listBoxServers.SelectedIndex = 0;
				buttonProperties.Enabled = buttonDelete.Enabled = true;
			}
			else
			{
				listBoxServers.SelectedIndex = -1;
				buttonProperties.Enabled = buttonDelete.Enabled = false;
			}
		}

		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			showServerPropertiesDialog(null);
		}

		/// <summary>
		/// A null serverInfo opens an empty form for adding a server. Otherwise the form edits the
		/// given server.
		/// </summary>
		private void showServerPropertiesDialog(com.quavavio.starteam.ServerInfo serverInfo)
		{
			com.elrevia.starteam.gui.ServerPropertiesComponent serverProperties = new com.elrevia.starteam.gui.ServerPropertiesComponent();
			serverProperties.setServerList(Elrevia.StarTeam.IDE.Utils.StarTeamUtils.getServerList());
			if(serverInfo != null)
				serverProperties.setServerInfo(serverInfo);

			com.elrevia.starteam.gui.OkCancelDialog okCancel = new com.elrevia.starteam.gui.OkCancelDialog(Res.getString(ResIDs.SERVERLISTDIALOG_SERVER_PROPERTIES));
			okCancel.Icon = Global.StarTeamIcon;
			okCancel.addCenterControl(serverProperties);
			// The properties component validates the input before OK is accepted.
			okCancel.setInputValidator(serverProperties);
			okCancel.setOkDefault(true);
            okCancel.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;

            // The list is rebuilt only when the user confirmed with OK. A cancel leaves it
            // unchanged.
            okCancel.ShowDialog(this);
			if(okCancel.getIsOK())
				RefreshServerList();
			okCancel.Dispose();
		}

		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			// Delete is enabled only when the list has a selected server.
			com.quavavio.starteam.ServerInfo selServer = getSelectedServer();
			bool answer = Elrevia.StarTeam.IDE.Utils.StarTeamUtils.showQuestionMessage(
				string.Format(Res.getString(ResIDs.SERVERLISTDIALOG_REMOVE),  selServer.getDescription()));

			if(answer)
			{
				// After the removal, the rebuild selects the first remaining server, or disables
				// the buttons if none remain.
				com.elrevia.starteam.gui.model.ServerInfoModel.removeServerInfo(
					Elrevia.StarTeam.IDE.Utils.StarTeamUtils.getServerList(),
					selServer, null);
				RefreshServerList();
			}
		}

		private void buttonProperties_Click(object sender, System.EventArgs e)
		{
			com.quavavio.starteam.ServerInfo selServer = getSelectedServer();
			showServerPropertiesDialog(selServer);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			this.listBoxServers = new System.Windows.Forms.ListBox();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.buttonProperties = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listBoxServers
			// 
			this.listBoxServers.HorizontalScrollbar = true;
			this.listBoxServers.Location = new System.Drawing.Point(20, 14);
			this.listBoxServers.Name = "listBoxServers";
			this.listBoxServers.Size = new System.Drawing.Size(156, 251);
			this.listBoxServers.TabIndex = 0;
			// 
			// buttonAdd
			// 
			this.buttonAdd.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonAdd.Location = new System.Drawing.Point(186, 16);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(107, 28);
			this.buttonAdd.TabIndex = 1;
			this.buttonAdd.Text = "&Add Server...";
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonDelete.Location = new System.Drawing.Point(186, 48);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(107, 28);
			this.buttonDelete.TabIndex = 2;
			this.buttonDelete.Text = "&Delete Server";
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// buttonProperties
			// 
			this.buttonProperties.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonProperties.Location = new System.Drawing.Point(186, 88);
			this.buttonProperties.Name = "buttonProperties";
			this.buttonProperties.Size = new System.Drawing.Size(107, 28);
			this.buttonProperties.TabIndex = 3;
			this.buttonProperties.Text = "Server &Properties...";
			this.buttonProperties.Click += new System.EventHandler(this.buttonProperties_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(184, 256);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(107, 28);
			this.buttonOK.TabIndex = 5;
			this.buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(184, 216);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(107, 28);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "Cancel";
			// 
			// ServerListDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(298, 300);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonProperties);
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.listBoxServers);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ServerListDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "StarTeam Servers";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
