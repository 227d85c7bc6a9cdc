using System;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
namespace com.elrevia.starteam.gui.model
{
	using Task = com.quavavio.starteam.Task;
	using WorkRecord = com.quavavio.starteam.WorkRecord;
	using OLEDate = com.quavavio.util.OLEDate;
	using Vector = java.util.Vector;
	using Date = java.util.Date;

	/// <summary>
	/// Works out remaining hours on a task as the responsible user or hours worked change, and
	/// passes the result to listeners.
	/// </summary>
	public class WorkRecordModel
	{
		private const System.String EMPTY = "";
		private const double ZERO_VALUE = 0;
		private Task m_task = null;
		private WorkRecord m_record = null;
		private WorkRecord[] m_allRecords = null;
		private Vector m_listeners = new Vector();
		/// <summary>
		/// Minus one means no previous value; processWorkChange does nothing until it is positive.
		/// </summary>
		private double m_prevWork = - 1;
		
		public WorkRecordModel() : base()
		{
		}
		
		public virtual void  setTask(Task task)
		{
			m_task = task;
		}
		
		public virtual Task getTask()
		{
			return m_task;
		}
		
		public virtual void  setRecord(WorkRecord record)
		{
			m_record = record;
		}
		
		/// <summary>
		/// Adds a WorkRecordModelListener to receive update events from
		/// the WorkRecordModel that correspond to changes in the remaining
		/// hours value.
		/// </summary>
		
		public virtual void  addWorkRecordModelListener(WorkRecordModelListener listener)
		{
			m_listeners.addElement(listener);
		}
		
		public virtual void  removeWorkRecordModelListener(WorkRecordModelListener listener)
		{
			m_listeners.removeElement(listener);
		}
		
		public virtual void  setPreviousWorkRemaining(double value)
		{
			m_prevWork = value;
		}
		
		public virtual void  setAllRecords(WorkRecord[] records)
		{
			m_allRecords = records;
		}
		
		/// <summary>
		/// Updates the work record, returns the work record object.  Returns
		/// in a "not committed" state, so the caller must post the update
		/// to the server.
		/// </summary>
		
		public virtual WorkRecord updateWorkRecord(int userID, OLEDate date, double work, double remaining, System.String comment)
		{
			if (m_record != null)
			{
				m_record.setWorkPerformedBy(userID);
				m_record.setDateWorkBegan(date);
				m_record.setHoursWorked(work);
				m_record.setHoursRemaining(remaining);
				m_record.setNotes(comment);
			}
			return m_record;
		}
		
		/// <summary>
		/// This function will determine the remaining work based on the
		/// last "updated" record that was assigned to this user.  It
		/// will determine that value (if its not NEW, instead of using
		/// a verified method to do so.
		/// </summary>
		
		public virtual void  processResponsibleUserChange(int userID)
		{
			// Nothing is computed and m_prevWork is kept when no records are set or no one
			// listens.
			if (m_allRecords != null && m_listeners.size() > 0)
			{
				// filter out the records that belong to this user
				
				Date theDate = null;
				// note the following code assumes the last update will be
				// hours remaining; we can best adjust for this by params
				double hrsRemain = 0;
				
				// A user ID of minus one skips the search, so listeners receive 0.
				if (userID != - 1)
				{
					for (int x = 0; x < m_allRecords.Length; x++)
					{
						WorkRecord wr = m_allRecords[x];
						if (wr.getWorkPerformedBy() == userID)
						{
							if (theDate != null)
							{
								Date anotherDate = wr.getDateWorkBegan().createDate();
								// Uses >= on date so that, on equal dates, the later record in the
								// array wins.
								if (anotherDate.after(theDate) || anotherDate.Equals(theDate))
								{
									hrsRemain = wr.getHoursRemaining();
									theDate = anotherDate;
								}
							}
							else
							{
								hrsRemain = wr.getHoursRemaining();
								theDate = wr.getDateWorkBegan().createDate();
							}
						}
					}
				}
				
				// The new baseline lets later work changes be subtracted from this user's last
				// remaining hours.
				m_prevWork = hrsRemain;
				
				for (int x = 0; x < m_listeners.size(); x++)
				{
					WorkRecordModelListener l = (WorkRecordModelListener) m_listeners.elementAt(x);
					l.updateRemainingWork(hrsRemain);
				}
			}
		}
		
		public virtual void  processWorkChange(double value)
		{
			// Needs a positive baseline; with zero or minus one, no update is sent.
			if (m_prevWork > 0 && m_listeners.size() > 0)
			{
				// The result is clamped at zero: a baseline of 8 with 10 hours worked gives 0, not
				// -2.
				double result = m_prevWork - value;
				for (int x = 0; x < m_listeners.size(); x++)
				{
					WorkRecordModelListener l = (WorkRecordModelListener) m_listeners.elementAt(x);
					if (result >= 0)
						l.updateRemainingWork(result);
					else
						l.updateRemainingWork(0.0);
				}
			}
		}
	} // WorkRecordModel
} // com.elrevia.starteam.gui.model
