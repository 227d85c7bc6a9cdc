using System.Windows.Forms;
using com.quavavio.starteam;
using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// The time panel of a task: estimated hours (editable unless the task comes from MS
	/// Project), estimated start and finish, and the actual start, finish and hours.
	/// </summary>
	public class TaskTimeControl : UserControl
	{
		private Task m_task;
		private bool m_isMSProject;
		private TextBox m_estimatedHours = new TextBox();
		private TextBox m_estimatedStart = new TextBox();
		private TextBox m_estimatedFinish = new TextBox();
		private TextBox m_actualStart = new TextBox();
		private TextBox m_actualFinish = new TextBox();
		private TextBox m_actualHours = new TextBox();
		private java.util.Vector m_listeners = new java.util.Vector();

		public TaskTimeControl(Task task, bool isMSProject)
		{
			// Texts and fields pair up by index, and this order is also the top-to-bottom order of
			// the rows.
			string[] texts = { "Estimated hours", "Estimated start", "Estimated finish", "Actual start", "Actual finish", "Actual hours" };
			TextBox[] fields = { m_estimatedHours, m_estimatedStart, m_estimatedFinish, m_actualStart, m_actualFinish, m_actualHours };
			string constraints = "";
			for (int i = 0; i < fields.Length; i++)
			{
				System.Windows.Forms.Label label = new System.Windows.Forms.Label();
				label.Name = "label" + i;
				label.Text = texts[i];
				fields[i].Name = "field" + i;
				// Only estimated hours can be edited here, and setNewItem makes it read-only again
				// for MS Project tasks.
				fields[i].ReadOnly = i > 0;
				this.Controls.Add(label);
				this.Controls.Add(fields[i]);
				// Each row sits 6 pixels below the field above it. A label 110 wide starting at 6
				// ends at 116, which leaves a 6 pixel gap before the field at 122.
				string top = i == 0 ? "form.top+6" : "field" + (i - 1) + ".bottom+6";
				constraints += "label" + i + ".left=form.left+6,label" + i + ".top=" + top + ",label" + i + ".width=110,"
					+ "field" + i + ".left=form.left+122,field" + i + ".top=label" + i + ".top,field" + i + ".right=form.right-6,";
			}
			this.Size = new System.Drawing.Size(360, 180);
			FormLayoutEngine.layoutControl(this, constraints);
			// This runs after layout, and the task must not be null.
			setNewItem(task, isMSProject);
		}

		public virtual void setNewItem(Task task, bool isMSProject)
		{
			m_task = task;
			m_isMSProject = isMSProject;
			m_estimatedHours.ReadOnly = isMSProject;
			// Invariant culture writes 1.5 rather than 1,5, which matches the parse in
			// updateTaskTime.
			m_estimatedHours.Text = task.getEstimatedHours().ToString(System.Globalization.CultureInfo.InvariantCulture);
			m_estimatedStart.Text = SDKDisplayNames.getTimeDisplay(task.getEstimatedStart());
			m_estimatedFinish.Text = SDKDisplayNames.getTimeDisplay(task.getEstimatedFinish());
			m_actualStart.Text = SDKDisplayNames.getTimeDisplay(task.getActualStart());
			m_actualFinish.Text = SDKDisplayNames.getTimeDisplay(task.getActualFinish());
			m_actualHours.Text = task.getActualHours().ToString(System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Whether the estimated hours were changed; with doChange the new value goes into the
		/// task and the workflow listeners hear of it.
		/// </summary>
		public virtual bool updateTaskTime(bool doChange)
		{
			double hours;
			// MS Project tasks and text that does not parse as a number both count as no change,
			// not as an error.
			if (m_isMSProject || !double.TryParse(m_estimatedHours.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out hours))
				return false;
			// A value equal to the task's current value is no change, so nothing is written and no
			// one is told.
			if (hours == m_task.getEstimatedHours())
				return false;
			// With doChange false the call only reports whether there was a change.
			if (doChange)
			{
				Property prop = m_task.getType().propertyForName(m_task.getServer().getPropertyNames().TASK_ESTIMATED_HOURS);
				// The task holds the new value before the listeners hear of it.
				m_task.put(prop.getName(), new java.lang.Double(hours));
				for (int i = 0; i < m_listeners.size(); i++)
					((ItemModelListener) m_listeners.elementAt(i)).propertyChanged(prop, new java.lang.Double(hours));
			}
			return true;
		}

		public virtual void addWorkflowListener(ItemModelListener action)
		{
			m_listeners.addElement(action);
		}
	}
}
