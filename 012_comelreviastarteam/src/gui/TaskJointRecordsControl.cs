using System.Windows.Forms;
using com.quavavio.starteam;
using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// Base of the task panels that keep a list of records (work records) with add, edit and
	/// remove buttons, and hand their changes to the task when the editor applies.
	/// </summary>
	public abstract class TaskJointRecordsControl : UserControl
	{
		public abstract void InitializeComponent();
		public abstract void editRecord();
		public abstract void setNewItem(Task task);
		public abstract com.quavavio.util.OLEDate getStartOfWork();
		public abstract java.lang.Double getTotalHoursWorked();
		public abstract void enableAdd(bool enable);
		public abstract bool updateWorkRecords(bool doChange);
		public abstract void add_Click(System.Object sender, System.EventArgs ea);
		public abstract void remove_Click(System.Object sender, System.EventArgs ea);
		public abstract void edit_Click(System.Object sender, System.EventArgs ea);
		public abstract void addWorkflowListener(ItemModelListener action);
	}
}
