namespace com.elrevia.starteam.gui
{
	public partial class CopyRevisionLabelComponent
	{
		/// <summary>
		/// Another project shows its default view and that view's labels.
		/// </summary>
		private void projectChanged(object sender, System.EventArgs e)
		{
			foreach (com.quavavio.starteam.Project project in m_view.getServer().getProjects())
			{
				if (project.getName().Equals(m_projectBox.SelectedItem) && project.getID() != m_currentProject.getID())
				{
					m_currentProject = project;
					m_view = project.getDefaultView();
					m_projectBox.Items.Clear();
					updateComponents();
					return;
				}
			}
		}

		/// <summary>
		/// The selected view's labels are listed.
		/// </summary>
		private void viewChanged(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			com.quavavio.starteam.View view = m_viewTree.getSelectedView();
			if (view != null && view.getID() != m_view.getID())
			{
				m_view = view;
				m_labelTable.setLabels(m_view.fetchAllLabels());
				fireLabelChanged(getSelectedLabel());
			}
		}
	}
}
