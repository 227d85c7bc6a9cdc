/*
 * Shows a task's work records in a table with a read-only total and add, edit and delete buttons,
 * and holds pending changes until updateWorkRecords applies them to the task. The constructor
 * calls InitializeComponent, which loads the task's records into the model and builds the
 * controls, then lays them out with two constraint-based layout engines. Adding and deleting
 * change only the model and note the record in m_new or m_remove, while editing updates the
 * selected record through the dialog's control and sets didEdit. After each change the total is
 * refreshed and any workflow listener receives the new row count. setNewItem reloads everything
 * for another task.
 */
using System;
using System.Runtime;
using System.Windows.Forms;
using java.util;

using com.quavavio.util;
using com.quavavio.starteam;
using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// Summary description for TaskWorkControl.
	/// </summary>
	public class TaskWorkControl : TaskJointRecordsControl
	{

		private const System.String EMPTY = "";
		
		/// <summary>
		/// Must be set before InitializeComponent runs, because that method reads the server and
		/// work records from it.
		/// </summary>
		private Task m_task;
		private Server m_server;
		
		//work records
		private java.util.Vector m_workRecords = new java.util.Vector();
		
		/// <summary>
		/// Its endSelection override is what turns the edit and delete buttons on and off as the
		/// selection changes.
		/// </summary>
		private WorkTable m_table;
		
		/// <summary>
		/// Holds the rows the table displays and computes the total, earliest date and hours from
		/// them.
		/// </summary>
		private TaskWorkTableModel m_model = new TaskWorkTableModel();
		/// <summary>
		/// Records added in this control and not yet written to the task by updateWorkRecords.
		/// </summary>
		private java.util.Vector m_new = new java.util.Vector();
		/// <summary>
		/// Records deleted in this control; may include records also in m_new, and
		/// updateWorkRecords drops such pairs from both lists.
		/// </summary>
		private java.util.Vector m_remove = new java.util.Vector();
		
		/// <summary>
		/// Lets updateWorkRecords report a change when records were only edited, not added or
		/// removed.
		/// </summary>
		bool didEdit = false;
		
		private System.Windows.Forms.Button m_addButton;
		private System.Windows.Forms.Button m_editButton;
		private System.Windows.Forms.Button m_deleteButton;
		private System.Windows.Forms.GroupBox m_workBox;
		private System.Windows.Forms.TextBox m_total;
		
		/// <summary>
		/// Lays out the table, label and total inside m_workBox, while engine lays out the group
		/// box and buttons on this control.
		/// </summary>
		FormLayoutEngine workEngine = new FormLayoutEngine();
		FormLayoutEngine engine = new FormLayoutEngine();
		
		// If not null, call this action (workflow) when workrecords are modified
		private ItemModelListener m_customAction = null;
		
		public TaskWorkControl(Task task)
		{
			m_task = task;
			// Builds the controls that the layout constraints below refer to by name, so it has to
			// come first.
			InitializeComponent();

			// work record box
			workEngine.SetEnabled(m_workBox, true);
			// Set the constraints for the work record table and total
			workEngine.setConstraints(
					"m_table.left=form.left+6, "
				+	"m_table.top=form.top+24, "
				+	"m_table.right=form.right-6, "

				+	"m_total.right=form.right-6, "
				+	"m_total.bottom=form.bottom-6, "
		
				+	"totLabel.right=m_total.left-6, "
				+	"totLabel.bottom=form.bottom-6, "
				
				+ 	"m_table.bottom=m_total.top-6"
			);
			// set the tab ordering
			
           	TabOrder.setTabOrder("m_table, totLabel, m_total", m_workBox);

			// Enable the panel for layout
			engine.SetEnabled(this, true);

			
			// Set the constraints for the panel and it's contents		
			
			engine.setConstraints(
				"m_workBox.left=form.left+6, "
			+	"m_workBox.top=form.top+6, "
			+	"m_workBox.right=form.right-6, "
			
			+	"m_deleteButton.right=form.right-6, "
			+	"m_deleteButton.bottom=form.bottom-6, "
		
			+	"m_editButton.right=m_deleteButton.left-6, "
			+	"m_editButton.bottom=form.bottom-6, "

			+	"m_addButton.right=m_editButton.left-6, "
			+	"m_addButton.bottom=form.bottom-6, "

			+	"m_workBox.bottom=m_addButton.top-12"
				);
			
			// Set the tab order
			TabOrder.setTabOrder("m_workBox, m_addButton, m_editButton, m_deleteButton", this);
			
			// The model was filled in InitializeComponent, so the total reflects the loaded
			// records.
			m_total.Text = m_model.totalWork();
			
			
			// Same rule as WorkTable.endSelection: edit and delete are enabled only while the
			// table reports a single selection.
			if (m_table.getSingleSelection() != null)
			{				
				if (m_editButton != null)
				{
					m_editButton.Enabled = true;
					m_deleteButton.Enabled = true;
				}
			}
			else  if (m_editButton != null)
			{
				m_editButton.Enabled = false;
				m_deleteButton.Enabled = false;
			}
			
			
		}


		/// <summary>
		/// Designer supported Class
		/// method
		/// </summary>
		public override void  InitializeComponent()
		{
			this.m_workBox = new System.Windows.Forms.GroupBox();
			this.m_workBox.SuspendLayout();
			this.SuspendLayout();			
						
			this.m_server = this.m_task.getServer();			
			com.quavavio.starteam.WorkRecord[] works = this.m_task.getWorkRecords();
			
			for (int i = 0; i < works.Length; ++i)
			{
				this.m_workRecords.addElement(works[i]);
			}
			
			this.m_model.setWorkRecords(m_workRecords, m_server);
			
			this.m_table = new WorkTable(this);
			
			this.m_table.setModel(m_model);
			this.m_table.Location = new System.Drawing.Point(0, 0);
			this.m_table.Name = "m_table";
			this.m_table.Size = new System.Drawing.Size(150, 100);
			
			this.m_total = new System.Windows.Forms.TextBox();
			this.m_total.ReadOnly = true;
			this.m_total.Text = "";
			this.m_total.Location = new System.Drawing.Point(0, 0);
			this.m_total.Name = "m_total";
			this.m_total.Size = new System.Drawing.Size(50, 16);
			
						
			System.Windows.Forms.Label totLabel = new System.Windows.Forms.Label();
			com.elrevia.starteam.gui.model.action.ActionInfo ai = Res.getActionInfo(ResIDs.TASK_TOTAL_ACTUAL_WORK_LABEL_ACTION);
			totLabel.Text = ai.getText();
			totLabel.Location = new System.Drawing.Point(0, 0);
			totLabel.Name = "totLabel";
			totLabel.Size = new System.Drawing.Size(80, 16);


			this.m_workBox.Controls.AddRange( new System.Windows.Forms.Control[] {m_table, totLabel, m_total});

			this.m_workBox.Location = new System.Drawing.Point(40, 40);
			this.m_workBox.Name = "m_workBox";
			this.m_workBox.Size = new System.Drawing.Size(200, 75);
			this.m_workBox.Text = Res.getString( ResIDs.WORK_RECORDS_TITLE_BORDER);

			
			this.m_addButton = new System.Windows.Forms.Button();
			this.m_editButton = new System.Windows.Forms.Button();
			this.m_deleteButton = new System.Windows.Forms.Button();

			ai = Res.getActionInfo( ResIDs.TASK_WORK_ADD_BUTTON_ACTION);
			this.m_addButton.Text = ai.getText();
			this.m_addButton.Location = new System.Drawing.Point(0, 0);
			this.m_addButton.Name = "m_addButton";
			this.m_addButton.Size = new System.Drawing.Size(80, 16);
			this.m_addButton.Click += new System.EventHandler(this.add_Click);
			
			ai = Res.getActionInfo( ResIDs.TASK_WORK_EDIT_BUTTON_ACTION);
			this.m_editButton.Text = ai.getText();
			this.m_editButton.Location = new System.Drawing.Point(0, 0);
			this.m_editButton.Name = "m_editButton";
			this.m_editButton.Size = new System.Drawing.Size(80, 16);
			this.m_editButton.Click += new System.EventHandler(this.edit_Click);
			this.m_editButton.Enabled = false;
			
			
			ai = Res.getActionInfo( ResIDs.TASK_WORK_DELETE_BUTTON_ACTION);
			this.m_deleteButton.Text = ai.getText();
			this.m_deleteButton.Location = new System.Drawing.Point(0, 0);
			this.m_deleteButton.Name = "m_deleteButton";
			this.m_deleteButton.Size = new System.Drawing.Size(80, 16);
			this.m_deleteButton.Click += new System.EventHandler(this.remove_Click);
			this.m_deleteButton.Enabled = false;


			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.m_workBox,  this.m_addButton,this.m_editButton, this.m_deleteButton});
			this.Name = "TaskWorkControl";
			this.m_workBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Creates a record for the session's user that starts now and shows it in a modal dialog;
		/// it reaches the model only if the user confirms and the validator accepts it.
		/// </summary>
		private void  addRecord()
		{
			int userId = m_server.getSession().getUserID();
			com.quavavio.starteam.WorkRecord work = new com.quavavio.starteam.WorkRecord(m_task, userId);
			// new work records start now
			work.setDateWorkBegan(new OLEDate(new java.util.Date()));
			
			WorkRecordControl control = new WorkRecordControl(m_task);
			
			control.setWorkRecord(work);
			control.setAllRecords(m_model.getAllRecords(), true);
			
			OkCancelDialog ok = new OkCancelDialog(Res.getString(ResIDs.WORK_RECORD_DIALOG_TITLE));
			ok.addCenterControl(control);
			ok.setInputValidator(new InputValValidateAction(this, control));
			// Blocks until the dialog closes, so the result can be checked right after.
			ok.ShowDialog(this);			
			
			if (ok.getIsOK())
			{			
				// The record returned by the control, not the draft created above, is what gets
				// added and tracked.
				com.quavavio.starteam.WorkRecord newWork = control.updateWorkRecord();
				m_model.addWork(newWork);
				
				// keep track of which records are new
				m_new.addElement(newWork);
				
				// Setting the model again makes the table show the added row.
				m_table.setModel(m_model);
				m_total.Text = m_model.totalWork();
				
				// WORKFLOW
				if ((m_customAction != null) && (m_task != null)) 
				{
					PropertyNames pm = m_task.getServer().getPropertyNames();
					
					// Reports the work record count after the add, using the model's row count.
					m_customAction.propertyChanged(m_task.getType().propertyForName(pm.TASK_WORKRECORD_COUNT), new java.lang.Integer(m_model.getRowCount()));
				}
				
				
			}
			
			// Runs whether the user confirmed or cancelled.
			ok.Dispose();
			
		}
		
		/// <summary>
		/// Asks for confirmation first; the selected record is removed from the model and queued in
		/// m_remove only on YES.
		/// </summary>
		private void  removeRecord()
		{
			// first confirm the deletion
			ErrorHandlerImpl impl = new ErrorHandlerImpl(this);
			
			ErrorHandlerOption[] opts = new ErrorHandlerOption[]{ErrorHandlerOption.YES, ErrorHandlerOption.NO};
			ErrorHandlerOption opt = impl.handleMessage(
											null, 
											Res.getString(ResIDs.DELETE_WORK_RECORD_CONFIRM_MSG), 
											opts, 
											1, 
											1, 
											ErrorHandler.ERROR);
			
			if (opt.Equals(ErrorHandlerOption.YES))
			{
				// Uses the first selected row; the delete button is enabled only when the table
				// has a single selection.
				com.quavavio.starteam.WorkRecord work = m_model.getWorkRecord(m_table.getSelectedRows()[0]);
				
				// keep track of which new records are deleted so you don't create them
				m_remove.addElement(work);
				
				// Removes the row from the display only; the task keeps the record until
				// updateWorkRecords runs with doChange true.
				m_model.removeWork(work);
				
				m_table.fireStructureChanged();

				m_total.Text = m_model.totalWork();
				
				// WORKFLOW
				if (m_customAction != null && m_task != null)
				{
					PropertyNames pm = m_task.getServer().getPropertyNames();
					
					m_customAction.propertyChanged(m_task.getType().propertyForName(pm.TASK_WORKRECORD_COUNT), new java.lang.Integer(m_model.getRowCount()));
				}
				
				
				
			}
		}
		
		/// <summary>
		/// Opens the selected record in the same dialog as adding, but with InputValValidateAction1
		/// as the validator.
		/// </summary>
		public  override void  editRecord()
		{
			com.quavavio.starteam.WorkRecord work = m_model.getWorkRecord(m_table.getSelectedRows()[0]);
			
			WorkRecordControl control = new WorkRecordControl(m_task);
			control.setWorkRecord(work);			
			control.setAllRecords(m_model.getAllRecords(), true);
			
			
			OkCancelDialog ok = new OkCancelDialog(Res.getString(ResIDs.WORK_RECORD_DIALOG_TITLE));
			
			ok.addCenterControl(control);
			
			ok.setInputValidator(new InputValValidateAction1(this, control));
			
			ok.ShowDialog(this);
			
			if (ok.getIsOK())
			{
				// The returned record is not added to m_new, so the edit is reported only through
				// didEdit.
				control.updateWorkRecord();
				m_table.fireStructureChanged();
				m_total.Text = m_model.totalWork();
				didEdit = true;
				
				// WORKFLOW
				if (m_customAction != null && m_task != null)
				{
					PropertyNames pm = m_task.getServer().getPropertyNames();
					
					m_customAction.propertyChanged(m_task.getType().propertyForName(pm.TASK_WORKRECORD_COUNT), new java.lang.Integer(m_model.getRowCount()));
				}
				
				
			}
			ok.Dispose();
		}
		
		/// <summary>
		/// Replaces the record lists for the new task, which discards any adds and deletes still
		/// pending for the previous task.
		/// </summary>
		public  override void  setNewItem(Task task)
		{
			m_task = task;
			
			m_workRecords = new java.util.Vector();

			// keep track of which records are new	
			m_new = new java.util.Vector();
			
			// keep track of which new records are to be deleted
			m_remove = new java.util.Vector();
			
			// these items come out of db at view time
			m_server = m_task.getServer();
			com.quavavio.starteam.WorkRecord[] works = m_task.getWorkRecords();
			
			for (int i = 0; i < works.Length; ++i)
			{
				m_workRecords.addElement(works[i]);
			}
			
			m_model.setWorkRecords(m_workRecords, m_server);
			
			// The model was replaced in place, so the table is told its structure changed rather
			// than given a new model.
			m_table.fireStructureChanged();

			m_total.Text = m_model.totalWork();
			
			if (m_table.getSingleSelection() != null)
			{				
				if (m_editButton != null)
				{
					m_editButton.Enabled = true;
					m_deleteButton.Enabled = true;
				}
			}
			else  if (m_editButton != null)
			{
				m_editButton.Enabled = false;
				m_deleteButton.Enabled = false;
			}
			


		}
		
		public  override OLEDate getStartOfWork()
		{
			// Computed by the model from the rows now shown, including unsaved additions.
			return m_model.earliestWork();
		}
		
		public  override java.lang.Double getTotalHoursWorked()
		{
			return m_model.totalHoursWorked();
		}
		
		public override void enableAdd(bool enable)
		{
			m_addButton.Enabled = enable;
		}		
		
		// returns false if nothing was updated
		public override bool updateWorkRecords(bool doChange)
		{
			// items that were created then deleted don't need to be saved or deleted			
			for (int i = m_new.size() - 1; i >= 0; --i)
			{
				// Walks m_new from the end so that removing elements does not skip any. Example:
				// m_new [A, B] and m_remove [B] become m_new [A] and m_remove [] after i = 1.
				System.Object work = m_new.elementAt(i);
				if (m_remove.contains(work))
				{
					m_remove.removeElement(work);
					m_new.removeElement(work);
				}
			}
			
			// With no adds or deletes left, the result depends only on whether a record was
			// edited.
			if (m_new.size() == 0 && m_remove.size() == 0)
			{
				if (didEdit)
					return true;
				
				return false;
			}
			
			// add the new records
			for (int i = 0; i < m_new.size(); ++i)
			{
				// add it to the baseline
				if (doChange)
				{
					// With doChange false nothing is written to the task, yet the method still
					// returns true to signal pending changes.
					com.quavavio.starteam.WorkRecord work = (com.quavavio.starteam.WorkRecord) m_new.elementAt(i);
					m_task.addWorkRecord(work);
				}
			}
			
			for (int i = 0; i < m_remove.size(); ++i)
			{
				// remove it from the baseline
				if (doChange)
				{
					com.quavavio.starteam.WorkRecord work = (com.quavavio.starteam.WorkRecord) m_remove.elementAt(i);
					// Removes from the task each deleted record that was not also added in this
					// session.
					m_task.removeWorkRecord(work);
				}
			}
			return true;
		}
		
		//
		// Action Listeners
		//
		
		public override void add_Click(System.Object sender, EventArgs ea)
		{
			addRecord();
		}
		
		public override void remove_Click(System.Object sender, EventArgs ea)
		{
			removeRecord();
		}
		
		public override void edit_Click(System.Object sender, EventArgs ea)
		{
			editRecord();
		}
		
		
		/// <summary>
		/// Holds one listener; a later call replaces the earlier one.
		/// </summary>
		public  override void  addWorkflowListener(ItemModelListener action)
		{
			m_customAction = action;
		}
		
		
		/// <summary>
		/// Table subclass that reaches back into the owning control to keep the buttons in step
		/// with the selection.
		/// </summary>
		private class WorkTable : Table
		{
			public WorkTable(TaskWorkControl enclosingInstance)
			{
				InitBlock(enclosingInstance);
			}
			private void  InitBlock(TaskWorkControl enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private TaskWorkControl enclosingInstance;
			public TaskWorkControl Enclosing_Instance
			{
				get
				{
					return enclosingInstance;
				}
				
			}
			public override void  startSelection()
			{
			}
			public override void  gatherSelection(System.Object o)
			{
			}
			public override void  endSelection()
			{
				// Edit and delete are enabled only when exactly one row is selected, matching
				// editRecord and removeRecord, which read the first selected row.
				if (this.getSingleSelection() != null)
				{
					if (Enclosing_Instance.m_editButton != null)
					{
						Enclosing_Instance.m_editButton.Enabled = true;
						Enclosing_Instance.m_deleteButton.Enabled = true;
					}
				}
				else
				{
					if (Enclosing_Instance.m_editButton != null)
					{
						Enclosing_Instance.m_editButton.Enabled = false;
						Enclosing_Instance.m_deleteButton.Enabled = false;
					}
				}
						
			}
		}

        /// <summary>
        /// Validator for the add dialog; it delegates to the dialog's WorkRecordControl.
        /// </summary>
        public class InputValValidateAction : com.elrevia.starteam.gui.model.InputValidator {
            private void InitBlock(TaskWorkControl enclosingInstance, WorkRecordControl control) {
				this.enclosingInstance = enclosingInstance;
				this.control = control;
            }
            
            public InputValValidateAction(TaskWorkControl enclosingInstance, WorkRecordControl control) {
				InitBlock(enclosingInstance, control);
            }
            
            private TaskWorkControl enclosingInstance;
            
            public WorkRecordControl control;
            
            public virtual bool isValidInput() {
                return control.validateWorkRecord();
            }
        }

        /// <summary>
        /// Validator for the edit dialog, with the same check as InputValValidateAction.
        /// </summary>
        public class InputValValidateAction1 : com.elrevia.starteam.gui.model.InputValidator {
            private void InitBlock(TaskWorkControl enclosingInstance, WorkRecordControl control) {
				this.enclosingInstance = enclosingInstance;
				this.control = control;
            }
            
            public InputValValidateAction1(TaskWorkControl enclosingInstance, WorkRecordControl control) {
				InitBlock(enclosingInstance, control);
            }
            
            private TaskWorkControl enclosingInstance;
            
            public WorkRecordControl control;
            
            public virtual bool isValidInput() {
                return control.validateWorkRecord();
            }
        }
	}
}
