/*
 * Lets the user pick a revision label through a project selector, a view tree and a label table
 * showing revision labels with a type column. setView fills all three from the given view and its
 * server. Each time the table ends a selection, the selected label goes to the registered
 * OkEnabler listeners, which get setOKEnabled(true) only while a label is selected. getLabelPath
 * turns the selection into display text, adding project and view path when the current view
 * differs from the one passed to setView.
 */
using System;
using com.elrevia.starteam.gui.model;
using com.quavavio.starteam;
using System.Windows.Forms;
using com.ms.vjsharp.lang;

namespace com.elrevia.starteam.gui
{
	/**
	 * Component for copy revision list dialog. It embodies view and label selectors.
	 */
	public partial class CopyRevisionLabelComponent : System.Windows.Forms.UserControl, OkEnabler
	{
		private const string EMPTY = "";
		private System.Windows.Forms.Label m_projLabel = new System.Windows.Forms.Label();
		private System.Windows.Forms.Label m_viewLabel = new System.Windows.Forms.Label();
		private System.Windows.Forms.Label m_labelsLabel = new System.Windows.Forms.Label();
		private ComboBox m_projectBox = new System.Windows.Forms.ComboBox();
		private ViewTree m_viewTree = new ViewTree();
		private LabelTable m_labelTable;
		private com.quavavio.starteam.View m_view;
		/// <summary>
		/// setView sets m_view and m_currentView to the same view, and getLabelPath adds a
		/// qualifier only when they differ.
		/// </summary>
		private com.quavavio.starteam.View m_currentView;
		private com.quavavio.starteam.Project m_currentProject;
		private com.quavavio.starteam.Label[] m_cachedLabels;

		private java.util.Vector m_listeners;
		private ErrorHandlerImpl m_handler;

		
		public CopyRevisionLabelComponent()
		{
			InitializeComponent();
			m_handler = new ErrorHandlerImpl(this);
			m_listeners = new java.util.Vector();

			// Picks the name of the wider of the project and view labels. The combo, and the tree
			// sharing its left edge, both start 6 right of it and line up.
			String nameOfLongestLabel = UIUtils.largestLength(new Control[] { m_projLabel, m_viewLabel });
			FormLayoutEngine e = new FormLayoutEngine();
			// The tree ends at 40% of the form height, and the label table fills the space from
			// under its caption to the bottom.
			e.setConstraints(
				"m_projLabel.left=form.left,m_projLabel.top=form.top,m_projectBox.left=" + nameOfLongestLabel + ".right+6"
				+",m_projectBox.top=form.top,m_projectBox.right=form.right,"
				+"m_viewTree.left=m_projectBox.left,m_viewTree.right=m_projectBox.right,"
				+"m_viewTree.top=m_projectBox.bottom+6,m_viewTree.bottom=form.40%,"
				+"m_viewLabel.left=form.left,m_viewLabel.top=m_viewTree.top,"
				+"m_labelsLabel.left=form.left,m_labelsLabel.top=m_viewTree.bottom+3,"
				+"m_labelTable.left=form.left,"
				+"m_labelTable.right=form.right,m_labelTable.top=m_labelsLabel.bottom,m_labelTable.bottom=form.bottom");
			TabOrder.setTabOrder("m_projLabel, m_projectBox, m_viewLabel, m_viewTree, m_labelsLabel, m_labelTable", this);
			e.SetEnabled(this, true);
		}
		
		/*
		 * @see com.quavavio.starteam.SelectArchiveRevisionComponent#setView(View)
		 */
		public virtual void setView(com.quavavio.starteam.View view)
		{
			m_view = view;
			m_currentView = view;
			m_currentProject = view.getProject();
			updateComponents();
		}
		
		/*
		 * @see com.quavavio.starteam.ViewListComponent#getView()
		 */
		public virtual com.quavavio.starteam.View getView()
		{
			return m_view;
		}
		
		/*
		 * @see com.quavavio.starteam.ViewListComponent#addOkEnablerListener(OkEnablerListener)
		 */
		public virtual void addOkEnablerListener(OkEnablerListener l)
		{
			m_listeners.addElement(l);
		}
		
		/*
		 * @see com.quavavio.starteam.ViewListComponent#removeOkEnablerListener(OkEnablerListener)
		 */
		public virtual void removeOkEnablerListener(OkEnablerListener l)
		{
			m_listeners.removeElement(l);
		}
		
		private void updateComponents()
		{
			// With a view, the tree is rebuilt from the project's default view with m_view
			// selected. The combo lists every project name on the server and selects the current
			// one by name, and the table gets all labels of m_view. The OK state is then refreshed
			// from the table's selection; without a view, listeners are told to disable OK.
			if (m_view != null)
			{
				m_viewTree.updateViewList(m_currentProject.getDefaultView());
				m_viewTree.selectView(m_view);
				
				Server server = m_view.getServer();
				com.quavavio.starteam.Project[] projs = server.getProjects();
				for (int i = 0; i < projs.Length; i++)
					m_projectBox.Items.Add(projs[i].getName());
				m_projectBox.SelectedItem = m_currentProject.getName();

				m_labelTable.setLabels(m_view.fetchAllLabels());
				
				fireLabelChanged(getSelectedLabel());
			}
			else
				fireLabelChanged(null);
		}
		
		/*
		 * @see SelectRevisionLabelComponent#getSelectedLabel()
		 */
		public virtual com.quavavio.starteam.Label getSelectedLabel()
		{
			return m_labelTable.getSelectedLabel();
		}
		
		/*
		 * @see SelectRevisionLabelComponent#getLabelPath()
		 */
		public virtual String getLabelPath()
		{
			if (getSelectedLabel() == null)
				return EMPTY;

			// Example: label L1 in view Child, whose parent is Root, in project P2 that differs
			// from m_view's project, gives L1 (P2::Root\Child). With the same view, only L1 is
			// returned.
			String path = getSelectedLabel().getName();
			if (m_currentView.Equals(m_view))
				return path;

			path += " (";
			if (!m_view.getProject().Equals(m_currentProject))
				path += m_currentProject.getName() + "::";

			// Walks parent views up to the root, prepending each name with a backslash separator.
			com.quavavio.starteam.View v = m_currentView.getParentView();
			String viewpath = m_currentView.getName();
			while (v != null)
			{
				viewpath = v.getName() + "\\" + viewpath;
				v = v.getParentView();
			}
			return path + viewpath + ")";
		}
		
		/// <summary>
		/// Matches the combo text against the server's project names and returns the first match.
		/// It returns null when nothing is selected or no name matches.
		/// </summary>
		private com.quavavio.starteam.Project getSelectedProject()
		{
			object selected = m_projectBox.SelectedItem;
			if (selected != null)
			{
				com.quavavio.starteam.Project[] projs = m_view.getServer().getProjects();
				for (int i = 0; i < projs.Length; i++)
					if (String.Equals(projs[i].getName(), ObjectImpl.toString(selected)))
						return projs[i];
			}
			return null;
		}

		private void InitializeComponent()
		{
			this.m_labelTable = new LabelTableInner(this);
			this.SuspendLayout();
			// 
			// m_projLabel
			// 
			this.m_projLabel.Name = "m_projLabel";
			this.m_projLabel.Text = Res.getActionInfo(ResIDs.COPY_REVISION_PROJECT_LABEL_ACTION).getText();
			// 
			// m_viewLabel
			// 
			this.m_viewLabel.Name = "m_viewLabel";
			this.m_viewLabel.Text = Res.getActionInfo(ResIDs.COPY_REVISION_VIEW_LABEL_ACTION).getText();
			// 
			// m_labelsLabel
			// 
			this.m_labelsLabel.Name = "m_labelsLabel";
			this.m_labelsLabel.Text = Res.getActionInfo(ResIDs.COPY_REVISION_LABELS_LABEL_ACTION).getText();
			// 
			// m_projectBox
			// 
			this.m_projectBox.Name = "m_projectBox";
			this.m_projectBox.SelectionChangeCommitted += new System.EventHandler(projectChanged);
			// 
			// m_viewTree
			// 
			this.m_viewTree.Name = "m_viewTree";
			this.m_viewTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.viewChanged);
			// 
			// m_labelTable
			// 
			this.m_labelTable.Name = "m_labelTable";
			this.m_labelTable.setShowTypeColumn(true);
			this.m_labelTable.setShowViewLabels(false);
			this.m_labelTable.setShowRevisionLabels(true);
			// 
			// main
			// 
			this.Controls.Add(m_projLabel);
			this.Controls.Add(m_viewLabel);
			this.Controls.Add(m_labelsLabel);
			this.Controls.Add(m_projectBox);
			this.Controls.Add(m_viewTree);
			this.Controls.Add(m_labelTable);
			this.Size = new System.Drawing.Size(450, 300);
			this.Name = "CopyRevisionLabelComponent";
			this.ResumeLayout(false);
		}

		public class LabelTableInner : LabelTable
		{
			private void InitBlock(CopyRevisionLabelComponent enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private CopyRevisionLabelComponent enclosingInstance;
			/// <summary>
			/// Each time the table ends a selection, the enclosing component re-evaluates the OK
			/// state from the new selection.
			/// </summary>
			public override void endSelection()
			{
				enclosingInstance.fireLabelChanged(getSelectedLabel());
			}

			public LabelTableInner(CopyRevisionLabelComponent enclosingInstance)
			{
				InitBlock(enclosingInstance);
			}
		}
		
		/// <summary>
		/// Every listener gets the same flag, true when sel is non-null; with no listeners nothing
		/// happens.
		/// </summary>
		private void fireLabelChanged(com.quavavio.starteam.Label sel)
		{
			for (int i = 0; i < m_listeners.size(); i++)
			{
				OkEnablerListener l = (OkEnablerListener)m_listeners.elementAt(i);
				l.setOKEnabled(sel != null);
			}
		}

		
		/// <summary>
		/// Hides the inherited MemberwiseClone. The result of ObjectImpl.clone is discarded, and
		/// the shallow copy from the base class is returned.
		/// </summary>
		public new object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	} // class CopyRevisionLabelComponent
}
