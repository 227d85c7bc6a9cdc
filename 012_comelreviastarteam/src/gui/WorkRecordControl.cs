using System.Windows.Forms;
using com.quavavio.starteam;
using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// Edits one work record of a task: the day work began, the hours worked, the hours
	/// remaining and notes.
	/// </summary>
	public class WorkRecordControl : UserControl
	{
		/// <summary>
		/// Dates cross between the platform and the SDK as milliseconds since this UTC epoch, in
		/// both directions.
		/// </summary>
		private static readonly System.DateTime EPOCH = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
		private WorkRecordModel m_model = new WorkRecordModel();
		private WorkRecord m_record;
		private DateTimePicker m_began = new DateTimePicker();
		private TextBox m_worked = new TextBox();
		private TextBox m_remaining = new TextBox();
		private TextBox m_notes = new TextBox();

		public WorkRecordControl(Task task)
		{
			m_model.setTask(task);
			// These four arrays pair up by index, and their order is the row order.
			string[] names = { "beganLabel", "workedLabel", "remainingLabel", "notesLabel" };
			string[] texts = { "Date work began", "Hours worked", "Hours remaining", "Notes" };
			Control[] fields = { m_began, m_worked, m_remaining, m_notes };
			string[] fieldNames = { "m_began", "m_worked", "m_remaining", "m_notes" };
			string constraints = "";
			for (int i = 0; i < names.Length; i++)
			{
				System.Windows.Forms.Label label = new System.Windows.Forms.Label();
				label.Name = names[i];
				label.Text = texts[i];
				fields[i].Name = fieldNames[i];
				this.Controls.Add(label);
				this.Controls.Add(fields[i]);
				// Each row sits 6 pixels below the field above it. Labels are 110 wide from 6, and
				// fields start at 122.
				string top = i == 0 ? "form.top+6" : fieldNames[i - 1] + ".bottom+6";
				constraints += names[i] + ".left=form.left+6," + names[i] + ".top=" + top + "," + names[i] + ".width=110,"
					+ fieldNames[i] + ".left=form.left+122," + fieldNames[i] + ".top=" + names[i] + ".top," + fieldNames[i] + ".right=form.right-6,";
			}
			// The notes box gets its height before layout so that the layout uses 60.
			m_notes.Multiline = true;
			m_notes.Height = 60;
			this.Size = new System.Drawing.Size(360, 170);
			FormLayoutEngine.layoutControl(this, constraints);
		}

		public virtual void setWorkRecord(WorkRecord record)
		{
			m_record = record;
			m_model.setRecord(record);
			// A record with no start date leaves the picker at whatever value it already showed.
			if (record.getDateWorkBegan() != null)
				m_began.Value = EPOCH.AddMilliseconds(record.getDateWorkBegan().createDate().getTime()).ToLocalTime();
			m_worked.Text = record.getHoursWorked().ToString(System.Globalization.CultureInfo.InvariantCulture);
			m_remaining.Text = record.getHoursRemaining().ToString(System.Globalization.CultureInfo.InvariantCulture);
			// Null notes show as empty text.
			m_notes.Text = record.getNotes() == null ? "" : record.getNotes();
		}

		public virtual void setAllRecords(WorkRecord[] records, bool isNew)
		{
			m_model.setAllRecords(records);
		}

		/// <summary>
		/// Hours must be numbers of zero or more.
		/// </summary>
		public virtual bool validateWorkRecord()
		{
			double value;
			// Both hours fields must parse as numbers of zero or more. "abc", "-1" and NaN fail,
			// while "1e2" passes as 100.
			return double.TryParse(m_worked.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) && value >= 0
				&& double.TryParse(m_remaining.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) && value >= 0;
		}

		public virtual WorkRecord updateWorkRecord()
		{
			// This must follow setWorkRecord and a passing validateWorkRecord, because
			// double.Parse throws on bad text. The picker time goes back to UTC and is cut to
			// whole milliseconds.
			return m_model.updateWorkRecord(m_record.getWorkPerformedBy(), new com.quavavio.util.OLEDate(new java.util.Date((long) (m_began.Value.ToUniversalTime() - EPOCH).TotalMilliseconds)),
				double.Parse(m_worked.Text, System.Globalization.CultureInfo.InvariantCulture),
				double.Parse(m_remaining.Text, System.Globalization.CultureInfo.InvariantCulture), m_notes.Text);
		}
	}
}
