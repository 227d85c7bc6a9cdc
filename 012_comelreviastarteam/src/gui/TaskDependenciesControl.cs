/*
 * Shows a task's dependency links in a table and switches between its predecessor and successor
 * lists with two radio buttons. Both link arrays are copied into vectors for the current task, and
 * one shared table model is pointed at either vector. Layout comes from constraint strings given
 * to two layout engines, one for the group box and one for the whole control.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using com.elrevia.starteam;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.model.action;
using com.quavavio.starteam;

namespace com.elrevia.starteam.gui 
{
	public class TaskDependenciesControl : System.Windows.Forms.UserControl 
    {
		private const String EMPTY = "";
		private com.quavavio.starteam.Task			m_task;
		private com.quavavio.starteam.Server		m_server;
		private java.util.Vector			m_preVector;
		private java.util.Vector			m_sucVector;
		private DepTable					m_table;
		private TaskDependencyTableModel	m_model;

        private System.Windows.Forms.GroupBox group;
        private System.Windows.Forms.RadioButton m_pre;
        private System.Windows.Forms.RadioButton m_suc; 
        private FormLayoutEngine engine   = new FormLayoutEngine();
        private FormLayoutEngine groupEngine   = new FormLayoutEngine();

        /// <summary>
        /// The vectors must exist before InitializeComponent, which fills them; the layout engines
        /// are set up afterwards because their constraints name controls created there.
        /// </summary>
        public TaskDependenciesControl(com.quavavio.starteam.Task task)
        {
            m_task = task;
            m_preVector = new java.util.Vector();
            m_sucVector = new java.util.Vector();
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            groupEngine.SetEnabled(group, true);
            groupEngine.setConstraints("m_pre.left=form.left+6, m_pre.top=form.top+6, m_suc.left=m_pre.right+6, m_suc.top=form.top+6, m_table.left=form.left+6, m_table.top=m_pre.bottom+6, m_table.right=form.right-6, m_table.bottom=form.bottom-6");
            TabOrder.setTabOrder("m_pre, m_suc, m_table", group);
            engine.SetEnabled(this, true);
            engine.setConstraints("group.left=form.left+6, group.top=form.top+6, group.right=form.right-6, group.bottom=form.bottom-6");
        }

        public virtual void InitializeComponent()
        {
			//group
			group = new System.Windows.Forms.GroupBox();
			//
			group.SuspendLayout();
            this.SuspendLayout();		
            //
			//new component
			//
			m_server = m_task.getServer();
			com.quavavio.starteam.TaskDependency[] preLinks = m_task.getPredecessorLinks();
			com.quavavio.starteam.TaskDependency[] sucLinks = m_task.getSuccessorLinks();
			for (int i = 0; i < preLinks.Length; i++)
				m_preVector.addElement(preLinks[i]);
			for (int i = 0; i < sucLinks.Length; i++)
				m_sucVector.addElement(sucLinks[i]);
			//
			m_model = new TaskDependencyTableModel();
			m_model.setIsPre(true);
			m_model.setData(m_task, m_preVector);
			//
			m_table = new DepTable(this);
			m_table.setModel(m_model);
			m_table.Location = new System.Drawing.Point(0, 0);
			m_table.Name = "m_table";
			m_table.Size = new System.Drawing.Size(150, 100);
            //
			m_pre = new System.Windows.Forms.RadioButton();
			ActionInfo actionInfo = Res.getActionInfo(ResIDs.TASK_DEPENDENCIES_PREDECESSOR_RADIO_ACTION);
			m_pre.Text = actionInfo.getText();
			m_pre.Location = new System.Drawing.Point(0, 0);
			m_pre.Name = "m_pre";
			m_pre.Size = new System.Drawing.Size(50, 16);
			m_pre.Click += new System.EventHandler(pre_Click);
			m_pre.Checked = true;
            //
			m_suc = new System.Windows.Forms.RadioButton();
			actionInfo = Res.getActionInfo(ResIDs.TASK_DEPENDENCIES_SUCCESSOR_RADIO_ACTION);
			m_suc.Text = actionInfo.getText();
			m_suc.Location = new System.Drawing.Point(0, 0);
			m_suc.Name = "m_suc";
			m_suc.Size = new System.Drawing.Size(50, 16);
			m_suc.Click += new System.EventHandler(suc_Click);
            //
            //group
            //
            group.Controls.AddRange(new System.Windows.Forms.Control[] {m_pre, m_suc, m_table});
            group.Location = new System.Drawing.Point(40, 40);
            group.Name = "group";
            group.Size = new System.Drawing.Size(200, 75);
            //
            //
            //TaskDependenciesControl
            //
            this.Controls.AddRange(new System.Windows.Forms.Control[] {group});
            this.Name = "TaskDependenciesControl";
			group.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Table subclass with empty selection hooks, so selecting rows here triggers nothing.
        /// </summary>
        private class DepTable : Table
        {
            private com.elrevia.starteam.gui.TaskDependenciesControl _enclosing;
            public DepTable(TaskDependenciesControl paramParent)
            {
                _enclosing = paramParent;
            }
		
            public override void startSelection()
            {
            }
            public override void gatherSelection(System.Object o)
            {
            }
            public override void endSelection()
            {
            }
        }


		/// <summary>
		/// Builds new vectors for the new task and reuses the same model and table, always
		/// returning to the predecessor view.
		/// </summary>
		public virtual void setNewItem(com.quavavio.starteam.Task task)
		{
			m_task = task;
			m_preVector = new java.util.Vector();
			m_sucVector = new java.util.Vector();
			m_server = m_task.getServer();
			com.quavavio.starteam.TaskDependency[] preLinks = m_task.getPredecessorLinks();
			com.quavavio.starteam.TaskDependency[] sucLinks = m_task.getSuccessorLinks();
			for (int i = 0; i < preLinks.Length; i++)
				m_preVector.addElement(preLinks[i]);
			for (int i = 0; i < sucLinks.Length; i++)
				m_sucVector.addElement(sucLinks[i]);
			//
			m_model.setIsPre(true);
			m_model.setData(m_task, m_preVector);
			m_table.setModel(m_model);
			m_pre.Checked = true;
		}

        public virtual void pre_Click(System.Object sender, System.EventArgs ea)
		{
			// Acts only when the model is still in successor mode, so clicking the already
			// selected button does not reload the data.
			if (m_pre.Checked && !m_model.getIsPre())
			{
				m_model.setIsPre(true);
				m_model.setData(m_task, m_preVector);
				m_table.fireStructureChanged();
			}
		}

        public virtual void suc_Click(System.Object sender, System.EventArgs ea)
		{
			// Mirror of pre_Click: switches only when the model is in predecessor mode, then makes
			// the table rebuild for the other list.
			if (m_suc.Checked && m_model.getIsPre())
			{
				m_model.setIsPre(false);
				m_model.setData(m_task, m_sucVector);
				m_table.fireStructureChanged();
			}            
		}
    }
}
