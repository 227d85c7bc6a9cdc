using System;
using Elrevia.StarTeam.Util.JSharp;

namespace Elrevia.StarTeam
{
	/// <summary>
	/// A WorkRecord is a record of work performed against a Task.
	/// </summary>
	public class WorkRecord : IWrapper
	{
		static WorkRecord() {
			// Do not remove!  This ensures that our wrapper for 
			// the impl layer is properly & fully initialized.
			SDKWrapper.Init();
		}

		object IWrapper.Unwrap()
		{
			return m_impl;
		}

		public override string ToString()
		{
			return m_impl.ToString();
		}

		public override bool Equals( Object obj )
		{
			WorkRecord other = obj as WorkRecord;
			// Equality is decided by the wrapped impl records, not by wrapper identity.
			return (other != null) && m_impl.Equals( (com.quavavio.starteam.WorkRecord) other );
		}

		public override int GetHashCode()
		{
			return m_impl.GetHashCode();
		}

		public static implicit operator com.quavavio.starteam.WorkRecord(WorkRecord arg)
		{
			if( arg != null ) {
				return arg.m_impl;
			} else {
				return null;
			}
		}

		private com.quavavio.starteam.WorkRecord m_impl = null;
		/// <summary>
		/// Internal constructor.
		/// </summary>
		/// <param name="impl"></param>
		public WorkRecord(com.quavavio.starteam.WorkRecord impl)
		{
			m_impl = impl;
		}

		/// <summary>
		/// Wrap an existing impl object.
		/// </summary>
		/// <param name="impl">The impl object to be wrapped.</param>
		/// <returns>A WorkRecord wrapper or null if impl is null.</returns>
		public static WorkRecord Wrap( com.quavavio.starteam.WorkRecord impl )
		{
			if( impl != null ) {
				return new WorkRecord( impl );
			} else {
				return null;
			}
		}

		/// <summary>
		/// Constructs a new WorkRecord against a task for a user.
		/// </summary>
		/// <param name="task">The Task being worked on.</param>
		/// <param name="userID">The user performing the work.</param>
		public WorkRecord( Task task, int userID )
		{
			// The Task wrapper is passed where the library type is expected, relying on Task's
			// implicit conversion.
			m_impl = new com.quavavio.starteam.WorkRecord( task, userID );
		}

		/// <summary>
		/// Get or set the notes associated with this work record.
		/// </summary>
		public String Notes
		{
			get
			{
				try {
					return m_impl.getNotes();
				}
				catch (java.lang.Throwable e) {
					throw Wrapper.Wrap(e);
				}
			}
			set
			{
				try {
					// Changes here mark the record dirty in the library until pushed; IsDirty
					// reports that state.
					m_impl.setNotes( value );
				}
				catch (java.lang.Throwable e) {
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Retrieve the unique identifier for this work record.
		/// </summary>
		public int ID
		{
			get
			{
				try {
					return m_impl.getID();
				}
				catch (java.lang.Throwable e) {
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Get or set the amount of work performed.
		/// </summary>
		public double HoursWorked
		{
			get
			{
				try {
					return m_impl.getHoursWorked();
				}
				catch (java.lang.Throwable e) {
					throw Wrapper.Wrap(e);
				}
			}
			set
			{
				try {
					m_impl.setHoursWorked( value );
				}
				catch (java.lang.Throwable e) {
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Indicates whether the work record has any unpushed changes.
		/// </summary>
		/// <returns><c>true</c> if the work record is marked dirty.</returns>
		public bool IsDirty
		{
			get
			{
				try {
					return m_impl.isDirty();
				}
				catch (java.lang.Throwable e) {
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Get or set the date and time that work began.
		/// </summary>
		public DateTime DateWorkBegan
		{
			get
			{
				try {
					return (DateTime)new Elrevia.StarTeam.Util.OLEDateAdapter(m_impl.getDateWorkBegan());
				}
				catch (java.lang.Throwable e) {
					throw Wrapper.Wrap(e);
				}
			}
			set
			{
				try {
					// The DateTime is converted through the OLE date adapter before the library
					// stores it.
					m_impl.setDateWorkBegan( new Elrevia.StarTeam.Util.OLEDateAdapter(value) );
				}
				catch (java.lang.Throwable e) {
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Get or set the estimate of the amount of work remaining on the task.
		/// </summary>
		public double HoursRemaining
		{
			get
			{
				try {
					return m_impl.getHoursRemaining();
				}
				catch (java.lang.Throwable e) {
					throw Wrapper.Wrap(e);
				}
			}
			set
			{
				try {
					m_impl.setHoursRemaining( value );
				}
				catch (java.lang.Throwable e) {
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// The user performing the work.
		/// </summary>
		public int WorkPerformedBy
		{
			get
			{
				try {
					return m_impl.getWorkPerformedBy();
				}
				catch (java.lang.Throwable e) {
					throw Wrapper.Wrap(e);
				}
			}
			set
			{
				try {
					m_impl.setWorkPerformedBy( value );
				}
				catch (java.lang.Throwable e) {
					throw Wrapper.Wrap(e);
				}
			}
		}	}
}
