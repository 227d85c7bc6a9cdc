using System;
using System.Windows.Forms;
using Elrevia.StarTeam.IDE.Utils;
using Elrevia.StarTeam.IDE.UI.Dialogs;

namespace Elrevia.StarTeam.IDE.UI.Controls
{
	using com.quavavio.starteam;

	/// <summary>
	/// Chooses where a project lives on the server (server, project, view and folder) and the
	/// local working path that folder maps to. The association handed in changes only in
	/// updateAssociation, which the dialogs call on OK. When pulling, it also names the root
	/// project file, one of the files of the chosen folder.
	/// </summary>
	public class ConfigControl : UserControl
	{
		private TextArea panelInstructions;
		private System.Windows.Forms.Label labelServer, labelUser, labelProject, labelView, labelFolder, labelWorkingPath, labelProjectFile;
		private ComboBox comboServer, comboProject, comboView, comboProjectFile;
		private TextBox textFolderPath, textWorkingPath;
		private Button buttonServers, buttonFolder, buttonWorkingPath;
		private Button m_okButton;
		private StarTeamAssociation m_association;
		private Folder m_folder;
		private bool m_isPull;
		private bool m_serverReadOnly;
		private string m_ideProjectName = string.Empty;
		private string m_baseWorkingPath = string.Empty;

		public ConfigControl(string instructions, bool isPull)
		{
			m_isPull = isPull;
			panelInstructions = new TextArea();
			panelInstructions.Message = instructions;
			panelInstructions.Dock = DockStyle.Top;
			panelInstructions.Height = 48;
			Controls.Add(panelInstructions);
			// Rows start at 56, just below the 48-pixel instructions panel. Each combo or text row
			// then moves y down by 28, and the user label row by 26.
			int y = 56;
			comboServer = AddCombo(ref labelServer, Res.getString(ResIDs.CONFIGCONTROL_STARTEAM_SERVER), ref y);
			// The button sits 6 pixels right of its field, so it lands at 130 + 250 + 6 = 386.
			buttonServers = AddButton(Res.getString(ResIDs.CONFIGCONTROL_SERVERS), comboServer);
			labelUser = new System.Windows.Forms.Label();
			labelUser.SetBounds(130, y, 300, 20);
			Controls.Add(labelUser);
			y += 26;
			comboProject = AddCombo(ref labelProject, Res.getString(ResIDs.CONFIGCONTROL_PROJECT_NAME), ref y);
			comboView = AddCombo(ref labelView, Res.getString(ResIDs.CONFIGCONTROL_VIEW_PATH), ref y);
			textFolderPath = AddText(ref labelFolder, Res.getString(ResIDs.CONFIGCONTROL_FOLDER_PATH), ref y);
			textFolderPath.ReadOnly = true;
			buttonFolder = AddButton(Res.getString(ResIDs.CONFIGCONTROL_DOT_DOT_DOT), textFolderPath);
			textWorkingPath = AddText(ref labelWorkingPath, Res.getString(ResIDs.CONFIGCONTROL_LOCAL__WORKING_PATH), ref y);
			buttonWorkingPath = AddButton(Res.getString(ResIDs.CONFIGCONTROL_DOT_DOT_DOT), textWorkingPath);
			// The project-file combo exists only when pulling. RootProjectFile and UpdateOkButton
			// test for it being null.
			if (m_isPull)
			{
				comboProjectFile = AddCombo(ref labelProjectFile, Res.getString(ResIDs.CONFIGCONTROL_ROOT_PROJECT_FILE), ref y);
				comboProjectFile.TextChanged += new EventHandler(Changed);
			}
			// Drop-down lists allow only listed entries, so SelectedItem is what updateAssociation
			// and the checks read.
			comboProject.DropDownStyle = comboView.DropDownStyle = ComboBoxStyle.DropDownList;
			comboServer.DropDownStyle = ComboBoxStyle.DropDownList;
			// The list is filled before the handlers are attached, so filling it does not clear
			// the project, view and folder.
			RefreshServers();

			comboServer.SelectedIndexChanged += new EventHandler(comboServer_SelectedIndexChanged);
			comboProject.DropDown += new EventHandler(comboProject_DropDown);
			comboProject.SelectedIndexChanged += new EventHandler(comboProject_SelectedIndexChanged);
			comboView.SelectedIndexChanged += new EventHandler(comboView_SelectedIndexChanged);
			buttonServers.Click += new EventHandler(buttonServers_Click);
			buttonFolder.Click += new EventHandler(buttonFolder_Click);
			buttonWorkingPath.Click += new EventHandler(buttonWorkingPath_Click);
			textWorkingPath.TextChanged += new EventHandler(Changed);
			textFolderPath.TextChanged += new EventHandler(Changed);
		}

		#region layout helpers
		private ComboBox AddCombo(ref System.Windows.Forms.Label label, string text, ref int y)
		{
			label = AddLabel(text, y);
			ComboBox combo = new ComboBox();
			combo.SetBounds(130, y, 250, 22);
			combo.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
			Controls.Add(combo);
			y += 28;
			return combo;
		}

		private TextBox AddText(ref System.Windows.Forms.Label label, string text, ref int y)
		{
			label = AddLabel(text, y);
			TextBox box = new TextBox();
			box.SetBounds(130, y, 250, 22);
			box.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
			Controls.Add(box);
			y += 28;
			return box;
		}

		private System.Windows.Forms.Label AddLabel(string text, int y)
		{
			System.Windows.Forms.Label label = new System.Windows.Forms.Label();
			label.Text = text;
			label.SetBounds(4, y + 3, 122, 20);
			Controls.Add(label);
			return label;
		}

		private Button AddButton(string text, Control beside)
		{
			Button button = new Button();
			button.Text = text;
			button.SetBounds(beside.Right + 6, beside.Top, 80, 24);
			button.Anchor = AnchorStyles.Right | AnchorStyles.Top;
			Controls.Add(button);
			return button;
		}
		#endregion

		#region properties the dialogs use
		public void setOkButton(Button okButton)
		{
			m_okButton = okButton;
			UpdateOkButton();
		}

		public StarTeamAssociation Association
		{
			get { return m_association; }
			set
			{
				m_association = value;
				if (value == null)
					return;
				// The order matters. Selecting a server clears the project and view lists.
				// Selecting a project logs on and fills the views. Selecting a view sets the root
				// folder. The stored folder path is written only after these handlers have run, so
				// it is the value that stays.
				comboServer.SelectedItem = SelectOrAdd(comboServer, value.ServerDescription);
				SelectOrAdd(comboProject, value.ProjectName);
				SelectOrAdd(comboView, value.ViewPath);
				textFolderPath.Text = value.FolderPath;
				textWorkingPath.Text = value.RootWorkingPath;
				// The folder is found again from its path unless the user picks another.
				m_folder = null;
				UpdateOkButton();
			}
		}

		public string IDEProjectName
		{
			get { return m_ideProjectName; }
			set { m_ideProjectName = value; }
		}

		/// <summary>
		/// The project file's directory: the working path offered when none is set.
		/// </summary>
		public string BaseWorkingPath
		{
			get { return m_baseWorkingPath; }
			set
			{
				m_baseWorkingPath = value;
				// Only an empty working path is filled, so one taken from the association is kept.
				if (StarTeamUtils.isEmpty(textWorkingPath.Text))
					textWorkingPath.Text = value;
			}
		}

		public string FolderPath
		{
			get { return textFolderPath.Text; }
			set { textFolderPath.Text = value; }
		}

		public string WorkingPath
		{
			get { return textWorkingPath.Text; }
		}

		public string RootWorkingPath
		{
			get { return textWorkingPath.Text; }
		}

		public string RootProjectFile
		{
			// Empty when not pulling. Otherwise the file name is joined to the working path, e.g.
			// "C:\work" and "app.sln" give "C:\work\app.sln".
			get { return comboProjectFile == null ? string.Empty : System.IO.Path.Combine(textWorkingPath.Text, comboProjectFile.Text); }
		}

		/// <summary>
		/// A project that takes its server, project and view from its group may only change its
		/// folder and working path.
		/// </summary>
		public void makeServerComponentsRO()
		{
			m_serverReadOnly = true;
			// UpdateOkButton ignores these combos once they are read-only.
			comboServer.Enabled = buttonServers.Enabled = comboProject.Enabled = comboView.Enabled = false;
		}

		public void updateAssociation()
		{
			// Needs Association to have been set to an object first. When read-only, only the
			// folder and working path are written, and the server, project and view stay as they
			// were.
			if (m_serverReadOnly)
			{
				m_association.FolderPath = FolderPath;
				m_association.RootWorkingPath = RootWorkingPath;
				return;
			}
			// m_folder is null when the folder path came from the association and no folder was
			// picked since.
			m_association.Init((string)comboServer.SelectedItem, (string)comboProject.SelectedItem,
				(string)comboView.SelectedItem, FolderPath, RootWorkingPath, m_folder);
		}
		#endregion

		#region choosing on the server
		private static object SelectOrAdd(ComboBox combo, string text)
		{
			// Empty text selects nothing, returns null and leaves the combo's selection as it was.
			if (StarTeamUtils.isEmpty(text))
				return null;
			int index = combo.FindStringExact(text);
			// A name missing from the list is added, so a stored association shows before the list
			// is fetched from the server.
			if (index < 0)
				index = combo.Items.Add(text);
			combo.SelectedIndex = index;
			return combo.Items[index];
		}

		private void RefreshServers()
		{
			// The selection is kept across the reload by its text. A server no longer listed is
			// added back.
			object selected = comboServer.SelectedItem;
			comboServer.Items.Clear();
			ServerInfo[] servers = StarTeamUtils.getServerList().getSocketBasedServers();
			StarTeamComparers.sortServerInfo(servers);
			for (int i = 0; i < servers.Length; i++)
				comboServer.Items.Add(servers[i].getDescription());
			if (selected != null)
				SelectOrAdd(comboServer, (string)selected);
		}

		/// <summary>
		/// Logs on to the chosen server (the log-on dialog appears unless a session is open) and
		/// shows whom as.
		/// </summary>
		private Server LogOn()
		{
			if (comboServer.SelectedItem == null)
				return null;
			Server server = StarTeamUtils.getStServer((string)comboServer.SelectedItem, false, this);
			// The user label is cleared when no server session is obtained.
			labelUser.Text = server == null ? string.Empty
				: Res.getString(ResIDs.CONFIGCONTROL_LOG_ON_AS) + " " + StarTeamUtils.getUserName(server);
			return server;
		}

		private Project SelectedProject()
		{
			Server server = LogOn();
			if (server == null || comboProject.SelectedItem == null)
				return null;
			return ViewCache.getProject(server, (string)comboProject.SelectedItem);
		}

		private View SelectedView()
		{
			Project project = SelectedProject();
			if (project == null || comboView.SelectedItem == null)
				return null;
			View[] views = ViewCache.getViews(project);
			for (int i = 0; i < views.Length; i++)
				if (StarTeamUtils.equalsIgnoreCase(views[i].getFullName(), (string)comboView.SelectedItem))
					return views[i];
			return null;
		}

		private void comboServer_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A new server makes the project, view and folder meaningless, so they are cleared.
			comboProject.Items.Clear();
			comboView.Items.Clear();
			textFolderPath.Text = string.Empty;
			m_folder = null;
			labelUser.Text = string.Empty;
		}

		/// <summary>
		/// Projects are fetched each time the list opens, which needs a log-on. A failed log-on
		/// leaves the list as it is.
		/// </summary>
		private void comboProject_DropDown(object sender, EventArgs e)
		{
			Server server = LogOn();
			if (server == null)
				return;
			object selected = comboProject.SelectedItem;
			comboProject.Items.Clear();
			Project[] projects = server.getProjects();
			StarTeamComparers.sortProjects(projects);
			for (int i = 0; i < projects.Length; i++)
				comboProject.Items.Add(projects[i].getName());
			if (selected != null)
				SelectOrAdd(comboProject, (string)selected);
		}

		private void comboProject_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The view list and folder are cleared first, so a project whose log-on fails leaves
			// nothing from the previous project.
			comboView.Items.Clear();
			textFolderPath.Text = string.Empty;
			m_folder = null;
			Project project = SelectedProject();
			if (project == null)
				return;
			View[] views = ViewCache.getViews(project);
			StarTeamComparers.sortViews(views);
			for (int i = 0; i < views.Length; i++)
				comboView.Items.Add(views[i].getFullName());
			// The project's default view is offered first.
			SelectOrAdd(comboView, project.getDefaultView().getFullName());
		}

		private void comboView_SelectedIndexChanged(object sender, EventArgs e)
		{
			View view = SelectedView();
			// Choosing a view selects its root folder. No view clears the folder.
			SetFolder(view == null ? null : view.getRootFolder());
		}

		private void SetFolder(Folder folder)
		{
			m_folder = folder;
			textFolderPath.Text = folder == null ? string.Empty : folder.getFolderHierarchy();
			// The root project file can only be one of the chosen folder's files.
			if (comboProjectFile != null)
			{
				comboProjectFile.Items.Clear();
				if (folder != null)
				{
					Item[] files = folder.getItems(folder.getTypeNames().FILE);
					for (int i = 0; i < files.Length; i++)
						comboProjectFile.Items.Add(((File)files[i]).getName());
				}
			}
			UpdateOkButton();
		}

		private void buttonFolder_Click(object sender, EventArgs e)
		{
			View view = SelectedView();
			if (view == null)
			{
				StarTeamUtils.showErrorMessageDialog(Res.getString(ResIDs.CONFIGCONTROL_SELECT_A_ROOT_FOLDER));
				return;
			}
			using (FolderDialog dialog = new FolderDialog(view.getRootFolder(), Res.getString(ResIDs.CONFIGCONTROL_SELECT_A_ROOT_FOLDER)))
			{
				// The dialog opens on the folder chosen here. A folder known only from the
				// association path is not preselected.
				if (m_folder != null)
					dialog.SelectedFolder = m_folder;
				// Cancel, or OK with nothing selected, leaves the folder as it was.
				if (dialog.ShowDialog() == DialogResult.OK && dialog.SelectedFolder != null)
					SetFolder(dialog.SelectedFolder);
			}
		}

		private void buttonServers_Click(object sender, EventArgs e)
		{
			using (ServerListDialog dialog = new ServerListDialog())
			{
				dialog.ShowDialog();
			}
			// The servers are reloaded whatever the dialog returned.
			RefreshServers();
		}

		private void buttonWorkingPath_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				dialog.Description = Res.getString(ResIDs.CONFIGCONTROL_FOLDERBROWSERDIALOG_DESCRIPTION);
				dialog.SelectedPath = textWorkingPath.Text;
				if (dialog.ShowDialog(this) == DialogResult.OK)
					textWorkingPath.Text = dialog.SelectedPath;
			}
		}

		private void Changed(object sender, EventArgs e)
		{
			UpdateOkButton();
		}

		private void UpdateOkButton()
		{
			// Nothing is enabled or disabled until the dialogs hand in their OK button.
			if (m_okButton == null)
				return;
			// OK needs a folder and a working path. It needs server, project and view only when
			// those are editable, and a project file only when pulling.
			bool complete = !StarTeamUtils.isEmpty(textFolderPath.Text) && !StarTeamUtils.isEmpty(textWorkingPath.Text)
				&& (m_serverReadOnly || (comboServer.SelectedItem != null && comboProject.SelectedItem != null && comboView.SelectedItem != null));
			if (comboProjectFile != null)
				complete = complete && !StarTeamUtils.isEmpty(comboProjectFile.Text);
			m_okButton.Enabled = complete;
		}
		#endregion
	}
}
