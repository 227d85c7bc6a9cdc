using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavavio.starteam.vts.comm;
namespace com.quavavio.starteam
{
	/// <summary> A unit of work for a task.  It is defined by the time worked, the
	/// remaining time, the worker, and also note about the effort.
	/// It identifies WHEN and BY WHOM work was done.
	/// <p>
	/// <p><dl><dt><b>GroupWare:</b></dt><dd><ul>
	/// <li>StarTeam Core</li>
	/// </ul></dd></dl>
	/// 
	/// </summary>
	/// <seealso cref="Task">
	/// </seealso>
	public partial class WorkRecord
	{
		/// <summary> This returns whether the WorkRecord has changed.
		/// <p>
		/// This method returns whether or not the WorkRecord contains modifications not
		/// in the server.  In general, it will be true when your code sets the
		/// values and will revert to false after the call to commit().
		/// 
		/// </summary>
		/// <seealso cref="Item.isDirty">
		/// </seealso>
		virtual public bool isDirty()
		{
			return m_isDirty;
		}
		
		private int m_ID;
		private int m_workerID;
		private com.quavavio.util.OLEDate m_workDate;
		private double m_hoursWorked;
		private double m_hoursRemaining;
		private System.String m_notes;
		private bool m_isDirty;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		internal WorkRecord(Task task)
		{
			InitBlock();
			m_task = task;
		}
		
		/// <summary> Constructs a new unit of work for a Task.
		/// 
		/// </summary>
		/// <param name="task">        the parent Task of this work record
		/// </param>
		/// <param name="userID">      the UserAccount ID of the person doing the work
		/// </param>
		public WorkRecord(Task task, int userID)
		{
			InitBlock();
			m_task = task;
			m_workerID = userID;
		}
		
		/// <summary> The nature of this feature has been redefined in StarTeam 5.0.  All
		/// WorkRecords are grouped iunder a single pseudo-session.
		/// </summary>
		public virtual int getID()
		{
			return m_ID;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		internal virtual void pokeID(int id)
		{
			m_ID = id;
		}
		
		/// <summary> Returns the UserAccount ID of the person doing the work.
		/// </summary>
		public virtual int getWorkPerformedBy()
		{
			return m_workerID;
		}
		
		/// <summary> Sets the UserAccount ID of the person doing the work.
		/// 
		/// </summary>
		/// <param name="userID">        the UserAccount ID of the person doing the work
		/// </param>
		/// <seealso cref="UserAccount">
		/// </seealso>
		public virtual void  setWorkPerformedBy(int userID)
		{
			// Each setter marks the record dirty only when the value actually differs, so setting
			// the current value again leaves isDirty false.
			if (userID != m_workerID)
			{
				m_workerID = userID;
				m_isDirty = true;
			}
		}
		
		/// <summary> Returns the date the work is done.
		/// </summary>
		public virtual com.quavavio.util.OLEDate getDateWorkBegan()
		{
			return m_workDate;
		}
		
		/// <summary> Sets the date the work is done.
		/// 
		/// </summary>
		/// <param name="date">           the date the work is to have been done
		/// </param>
		public virtual void  setDateWorkBegan(com.quavavio.util.OLEDate date)
		{
			// A null date is rejected before it can be dereferenced by getUTCNoon.
			if (date == null)
				com.quavavio.util.Assert.nullArgument("OLEDate");
			
			// Dates are normalized to noon UTC before comparison, so two values on the same day
			// compare equal and do not mark the record dirty.
			com.quavavio.util.OLEDate newdate = date.getUTCNoon();
			if (!newdate.Equals(m_workDate))
			{
				m_workDate = newdate;
				m_isDirty = true;
			}
		}
		
		/// <summary> Returns the number of hours spent to-date on the task by the person.
		/// </summary>
		public virtual double getHoursWorked()
		{
			return m_hoursWorked;
		}
		
		/// <summary> Sets the number of hours spent on the task for the duration of the work record.
		/// 
		/// </summary>
		/// <param name="hours"> the number of hours worked.
		/// </param>
		public virtual void  setHoursWorked(double hours)
		{
			// Comparison uses exact double equality, so any tiny difference in hours counts as a
			// change.
			if (hours != m_hoursWorked)
			{
				m_hoursWorked = hours;
				m_isDirty = true;
			}
		}
		
		/// <summary> Returns the hours to-date remaining to complete the task.
		/// </summary>
		public virtual double getHoursRemaining()
		{
			return m_hoursRemaining;
		}
		
		/// <summary> Sets the hours to-date remaining to complete the task.
		/// 
		/// </summary>
		/// <param name="hours">   the number of hours required to complete the task
		/// </param>
		public virtual void  setHoursRemaining(double hours)
		{
			if (hours != m_hoursRemaining)
			{
				m_hoursRemaining = hours;
				m_isDirty = true;
			}
		}
		
		/// <summary> Returns the notes on the work done.
		/// </summary>
		public virtual System.String getNotes()
		{
			return m_notes;
		}
		
		/// <summary> Sets the notes describing this effort.
		/// 
		/// </summary>
		/// <param name="notes">   
		/// </param>
		public virtual void  setNotes(System.String notes)
		{
			// Null notes are rejected so that notes stay a string, starting from the empty string
			// set in InitBlock.
			if (notes == null)
				com.quavavio.util.Assert.nullArgument("String");
			
			if (!System.String.Equals(notes, m_notes))
			{
				m_notes = notes;
				m_isDirty = true;
			}
		}
		
		/// <summary> Overridden to compare equality based on ID only.
		/// </summary>
		public override bool Equals(System.Object another)
		{
			int isEqual;
			// Equality and hashing use only the ID, so every unsaved record with ID -1 is equal to
			// every other one.
			if (another == null || !(another is WorkRecord) || ((WorkRecord) another).getID() != getID())
				isEqual = 0;
			else
				isEqual = 1;
			return isEqual != 0;
		}
		
		/// <summary> Overridden to return ID only, since ID is considered the hash.</summary>
		public override int GetHashCode()
		{
			return getID();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(8)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		internal static WorkRecord read(Command store, Task task)
		{
			// Uses the task-only constructor because readGuts fills in every field, including the
			// worker.
			WorkRecord record = new WorkRecord(task);
			record.readGuts(store);
			return record;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		internal virtual void  readGuts(Command store)
		{
			// 0
			m_workerID = store.readInt();
			// 1
			m_workDate = new com.quavavio.util.OLEDate(store.readTime());
			// 2
			m_hoursWorked = store.readTime();
			// 3
			m_hoursRemaining = store.readTime();
			// 4
			store.readInt();
			
			// 5
			m_notes = store.readString();
			// 6 
			m_ID = store.readInt();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		internal virtual void  writeGuts(Command store)
		{
			// Writes the same seven slots in the same order that readGuts reads them.
			store.writeInt(m_workerID);
			store.writeTime(m_workDate.getDoubleValue());
			store.writeTime(m_hoursWorked);
			store.writeTime(m_hoursRemaining);
			if (!m_task.isNew())
			{
				// A task that has never been saved has no object ID yet, so the record carries -1
				// in this slot instead of reading a property that does not exist.
				int taskID = m_task.getInt(m_task.getPropertyNames().OBJECT_ID);
				store.writeInt(taskID);
			}
			else
			{
				store.writeInt(- 1);
			}
			store.writeString(m_notes);
			store.writeInt(m_ID);
		}
		
		/// <summary>
		/// Builds a date from the year, month and day of d, dropping the time of day in the local
		/// time zone.
		/// </summary>
		private com.quavavio.util.OLEDate getMidnight(com.quavavio.util.OLEDate d)
		{
			java.util.Date date = d.createDate();
			return new com.quavavio.util.OLEDate(new java.util.Date(date.getYear(), date.getMonth(), date.getDate()));
		}
		[com.ms.vjsharp.cor.JavaFlags(32770)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private void InitBlock()
		{
			// An ID of -1 marks a record that has not yet been assigned an ID; pokeID replaces it
			// later.
			m_ID = - 1;
			// The default date is the zero OLEDate cut back to midnight rather than left unset, so
			// writeGuts always has a date to send.
			m_workDate = getMidnight(new com.quavavio.util.OLEDate(0.0));
			m_notes = "";
			m_isDirty = false;
		}
		[com.ms.vjsharp.cor.JavaFlags(32772)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		override public System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
