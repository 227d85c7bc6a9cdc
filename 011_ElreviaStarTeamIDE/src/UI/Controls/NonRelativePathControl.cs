using System;
using System.Collections;
using System.Windows.Forms;
using Elrevia.StarTeam.IDE.Utils;
using Elrevia.StarTeam.IDE.UI.Dialogs;

namespace Elrevia.StarTeam.IDE.UI.Controls
{
	/// <summary>
	/// The table of a project's non-relative mappings: each working folder outside the project's
	/// root working path and the repository folder path it maps to. Excluded paths (mapped to an
	/// empty folder path) are not listed. The dialog around it edits the mappings; this control
	/// shows them and asks for a new working or folder path.
	/// </summary>
	public class NonRelativePathControl : UserControl
	{
		private System.Windows.Forms.Label labelInstructions;
		private ListView listView;
		private VcsProject m_vcsProject;

		public NonRelativePathControl()
		{
			labelInstructions = new System.Windows.Forms.Label();
			labelInstructions.Dock = DockStyle.Top;
			labelInstructions.Height = 32;
			labelInstructions.Text = Res.getString(ResIDs.NONRELATIVEPATHCONTROL_SELECT_OUTSIDE_FILES);
			listView = new ListView();
			listView.Dock = DockStyle.Fill;
			listView.View = System.Windows.Forms.View.Details;
			listView.FullRowSelect = true;
			listView.MultiSelect = false;
			listView.HideSelection = false;
			listView.Columns.Add(Res.getString(ResIDs.NONRELATIVEPATHCONTROL_WORKING_PATH), 220, HorizontalAlignment.Left);
			listView.Columns.Add(Res.getString(ResIDs.NONRELATIVEPATHCONTROL_FOLDER_PATH), 220, HorizontalAlignment.Left);
			Controls.Add(listView);
			Controls.Add(labelInstructions);
		}

		public VcsProject VcsProject
		{
			get { return m_vcsProject; }
			set
			{
				m_vcsProject = value;
				refreshTable();
			}
		}

		public void refreshTable()
		{
			listView.Items.Clear();
			if (m_vcsProject == null)
				return;
			ArrayList workingPaths = new ArrayList(m_vcsProject.NonRelativeFolderMap.Keys);
			workingPaths.Sort();
			foreach (string workingPath in workingPaths)
			{
				string folderPath = (string)m_vcsProject.NonRelativeFolderMap[workingPath];
				if (StarTeamUtils.isEmpty(folderPath))
					continue;
				listView.Items.Add(new ListViewItem(new string[] { workingPath, folderPath }));
			}
		}

		public bool isRowSelected()
		{
			if (listView.SelectedItems.Count > 0)
				return true;
			StarTeamUtils.showErrorMessageDialog(Res.getString(ResIDs.NONRELATIVEPATHCONTROL_SELECT_A_ROW));
			return false;
		}

		public string CurrentWorkingPath
		{
			get { return listView.SelectedItems.Count == 0 ? null : listView.SelectedItems[0].SubItems[0].Text; }
		}

		public string CurrentFolderPath
		{
			get { return listView.SelectedItems.Count == 0 ? null : listView.SelectedItems[0].SubItems[1].Text; }
		}

		/// <summary>
		/// Asks for a local directory, starting at the old one; null when cancelled.
		/// </summary>
		public string getWorkingPath(string oldWorkingPath)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				dialog.Description = Res.getString(ResIDs.NONRELATIVEPATHCONTROL_DIRECTORIES);
				dialog.SelectedPath = oldWorkingPath;
				if (dialog.ShowDialog(StarTeamUtils.ParentWindow) != DialogResult.OK)
					return null;
				return dialog.SelectedPath;
			}
		}

		/// <summary>
		/// Asks for a folder of the project's view, starting at the old folder path; the folder's
		/// path from the view root (as associations hold it), or null when cancelled.
		/// </summary>
		public string getFolderPath(string oldFolderPath)
		{
			com.quavavio.starteam.Folder root = m_vcsProject.getStRootFolder();
			if (root == null)
				return null;
			com.quavavio.starteam.Folder viewRoot = root.getView().getRootFolder();
			using (FolderDialog dialog = new FolderDialog(viewRoot, Res.getString(ResIDs.NONRELATIVEPATHCONTROL_SELECT_FOLDER_MAP)))
			{
				// The first segment of a folder path names the view's root folder.
				int below = StarTeamUtils.isEmpty(oldFolderPath) ? -1 : oldFolderPath.IndexOfAny(new char[] { '/', '\\' });
				com.quavavio.starteam.Folder old = below < 0 ? root
					: com.quavavio.starteam.StarTeamFinder.findFolder(viewRoot, oldFolderPath.Substring(below));
				if (old != null)
					dialog.SelectedFolder = old;
				if (dialog.ShowDialog() != DialogResult.OK || dialog.SelectedFolder == null)
					return null;
				return dialog.SelectedFolder.getFolderHierarchy();
			}
		}
	}
}
