using System;
using System.Windows.Forms;
using Elrevia.StarTeam.IDE.RefactorSupport;

namespace Elrevia.StarTeam.IDE.UI.Controls
{
	/// <summary>
	/// The pending refactorings of a project: one node a refactor group (its text the group's
	/// newest event), and under it the group's renames and deletes in the order they run, each
	/// node carrying its FileEvent. Failed events show their failure message.
	/// </summary>
	public class RefactorTree : TreeView
	{
		private VcsProject m_vcsProject;

		public RefactorTree()
		{
			this.HideSelection = false;
		}

		public VcsProject VcsProject
		{
			get { return m_vcsProject; }
			set
			{
				m_vcsProject = value;
				refreshTree();
			}
		}

		/// <summary>
		/// The node's FileEvent, the group node's text, or null when nothing is selected.
		/// </summary>
		public object getSelectedUserObject()
		{
			return SelectedNode == null ? null : SelectedNode.Tag;
		}

		public FileEvent SelectedFileEvent
		{
			get { return getSelectedUserObject() as FileEvent; }
			set
			{
				foreach (TreeNode groupNode in Nodes)
				{
					foreach (TreeNode node in groupNode.Nodes)
					{
						if (node.Tag == value)
						{
							SelectedNode = node;
							return;
						}
					}
				}
				SelectedNode = null;
			}
		}

		public void refreshTree()
		{
			BeginUpdate();
			try
			{
				Nodes.Clear();
				if (m_vcsProject == null)
					return;
				EventClosure closure = m_vcsProject.EventClosure;
				FileEvent[] keys = closure.GetPendingRefactorOperations();
				for (int i = 0; keys != null && i < keys.Length; i++)
				{
					string text = keys[i].ToString();
					TreeNode groupNode = new TreeNode(text);
					groupNode.Tag = text;
					FileEvent[] group = closure.GetRefactorGroup(keys[i]);
					for (int j = 0; group != null && j < group.Length; j++)
					{
						string eventText = group[j].ToString();
						if (closure.IsFailedEvent(group[j]))
							eventText += " - " + closure.GetFailedMessage(group[j]);
						TreeNode node = new TreeNode(eventText);
						node.Tag = group[j];
						groupNode.Nodes.Add(node);
					}
					Nodes.Add(groupNode);
				}
				ExpandAll();
			}
			finally
			{
				EndUpdate();
			}
		}
	}
}
