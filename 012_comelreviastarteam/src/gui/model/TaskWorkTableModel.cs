namespace com.elrevia.starteam.gui.model
{
	using System;
	using com.elrevia.starteam.gui.view;
	
	/// <summary> Table model for the work logged for a task.
	/// 
	/// </summary>
	public class TaskWorkTableModel
		:  com.elrevia.starteam.gui.model.ITableModel
	{
		
		/// <summary> A work record has a work performed by user, work began date,
		/// hours worked, hours remaining, and notes.
		/// </summary>
		private const int NUM_COLS = 5;
		/// <summary>
		/// Column indexes into m_cols; setupColumns fills one slot per index, so each must stay
		/// below NUM_COLS and be distinct.
		/// </summary>
		private const int USER_COL = 0;
		private const int DATE_COL = 1;
		private const int HOURS_COL = 2;
		private const int REM_HOURS_COL = 3;
		private const int NOTES_COL = 4;
		/// <summary>
		/// Notes longer than this are cut by SDKDisplayNames.shorten before display.
		/// </summary>
		private const int MAX_NOTES_LENGTH = 500;
		/// <summary>
		/// Returned by every column for a row object that is not a WorkRecord.
		/// </summary>
		private const String EMPTY = "";
		
		/// <summary>
		/// Stays null until setWorkRecords is called; the user column shows empty text while it is
		/// null.
		/// </summary>
		private com.quavavio.starteam.Server m_server;
		private java.util.Vector m_work;
		private com.elrevia.starteam.gui.model.ITableColumn[] m_cols;
		
		
		/// <summary>
		/// Starts with an empty list and no server, so row count and totals are zero until records
		/// are set.
		/// </summary>
		public TaskWorkTableModel()
		{
			m_work = new java.util.Vector();
			m_server = null;
			m_cols = null;
			setupColumns();
		}
		
		/// <summary> Sets the work records for this table.
		/// 
		/// </summary>
		/// <param name="">work
		/// the work records.
		/// </param>
		/// <param name="">server
		/// the server.
		/// </param>
		public virtual void  setWorkRecords(java.util.Vector work, com.quavavio.starteam.Server server)
		{
			// Keeps the caller's Vector rather than a copy, so addWork and removeWork change the
			// caller's list too. A null here makes getRowCount return 0, but the other methods
			// index the Vector directly.
			m_work = work;
			m_server = server;
		}
		
		/// <summary> Return all workRecords stored in this table model.
		/// 
		/// </summary>
		/// <returns> All work records.
		/// </returns>
		public virtual com.quavavio.starteam.WorkRecord[] getAllRecords()
		{
			// The copy is sized from the Vector, so an empty list gives an empty array rather than
			// null.
			com.quavavio.starteam.WorkRecord[] temp = new com.quavavio.starteam.WorkRecord[m_work.size()];
			m_work.copyInto(temp);
			return temp;
		}
		
		/// <summary> Return a specific work record.
		/// @return
		/// the work record.
		/// </summary>
		public virtual com.quavavio.starteam.WorkRecord getWorkRecord(int spot)
		{
			// An index outside the Vector throws rather than returning null.
			return (com.quavavio.starteam.WorkRecord) m_work.elementAt(spot);
		}
		
		/// <summary> Add a work record to the table.
		/// @param
		/// the work record.
		/// </summary>
		public virtual void  addWork(com.quavavio.starteam.WorkRecord rec)
		{
			m_work.addElement(rec);
		}
		
		/// <summary> Delete a given record from the table.
		/// @param
		/// the work record.
		/// </summary>
		public virtual void  removeWork(com.quavavio.starteam.WorkRecord rec)
		{
			// Removes only the first matching element; a record added twice leaves one copy
			// behind.
			m_work.removeElement(rec);
		}
		
		/// <summary> Gets the total amount of work logged for this task.
		/// 
		/// </summary>
		/// <returns> Total amount of work logged for this task.
		/// </returns>
		public virtual System.String totalWork()
		{
			// An empty list gives 0, so the text is "0.0"; two records of 1.5 and 2.0 hours give
			// "3.5".
			double total = 0;
			for (int i = 0; i < m_work.size(); i++)
			{
				com.quavavio.starteam.WorkRecord rec = (com.quavavio.starteam.WorkRecord) m_work.elementAt(i);
				total += rec.getHoursWorked();
			}
			return java.lang.Double.toString(total);
		}
		
		/// <summary>
		/// Same sum as totalWork, boxed as a Double instead of formatted as text.
		/// </summary>
		public virtual java.lang.Double totalHoursWorked()
		{
			double total = 0;
			for (int i = 0; i < m_work.size(); i++)
			{
				com.quavavio.starteam.WorkRecord rec = (com.quavavio.starteam.WorkRecord) m_work.elementAt(i);
				total += rec.getHoursWorked();
			}
			return new java.lang.Double(total);
		}

		/// <summary> Gets the earliest work date.
		/// 
		/// </summary>
		/// <returns> The earliest work date.
		/// </returns>
		public virtual com.quavavio.util.OLEDate earliestWork()
		{
			// With no records this returns an OLEDate built from 0 rather than null, so callers
			// must handle that value themselves.
			if (m_work.size() == 0)
				return new com.quavavio.util.OLEDate(0d);

			// Seeds the minimum with the first record, which is why the loop starts at 1.
			com.quavavio.util.OLEDate result = ((com.quavavio.starteam.WorkRecord) m_work.elementAt(0)).getDateWorkBegan();
			for (int i = 1; i < m_work.size(); i++)
			{
				com.quavavio.starteam.WorkRecord rec = (com.quavavio.starteam.WorkRecord) m_work.elementAt(i);
				com.quavavio.util.OLEDate dateQualityCheck = rec.getDateWorkBegan();
				// Strict before keeps the first of equal dates; with dates 5, 3 and 3 the 3 from
				// the second record wins.
				if (dateQualityCheck.createDate().before(result.createDate())) 
				{
					result = dateQualityCheck;
				}
			}
			return result;
		}

		/// <summary> Gets the number of columns.
		/// 
		/// </summary>
		/// <returns> NUM_COLS.
		/// See Also:
		/// ITableModel.getColumnCount()
		/// </returns>
		public virtual int getColumnCount()
		{
			return NUM_COLS;
		}
		
		/// <summary> Gets the number of rows, which corresponds to the number of work
		/// records logged for this task.
		/// 
		/// </summary>
		/// <returns> Number of rows.
		/// See Also:
		/// ITableModel.getRowCount()
		/// </returns>
		public virtual int getRowCount()
		{
			// Guards the case where setWorkRecords was given a null Vector.
			if (m_work == null)
				return 0;
			return m_work.size();
		}
		
		/// <summary> Gets a particular work record..
		/// 
		/// </summary>
		/// <param name="row">the row number.
		/// </param>
		/// <returns> work record.
		/// See Also:
		///getRowObject(int)
		/// </returns>
		public virtual System.Object getRowObject(int row)
		{
			return m_work.elementAt(row);
		}
		
		/// <summary> Gets a column defined in the setupColumns().
		/// 
		/// </summary>
		/// <param name="col">the column number.
		/// </param>
		/// <returns> An ITableColumn.
		/// See Also:
		/// ITableModel.getTableColumn(int)
		/// </returns>
		public virtual ITableColumn getTableColumn(int col)
		{
			return m_cols[col];
		}
		
		/// <summary> Set up each of the columns.
		/// 
		/// </summary>
		private void  setupColumns()
		{
			// Filled once in the constructor; getTableColumn indexes this array directly, so col
			// must be 0 to NUM_COLS - 1.
			m_cols = new ITableColumn[NUM_COLS];
			m_cols[USER_COL] = new com.elrevia.starteam.gui.model.TaskWorkTableModel.Domain(this);
			m_cols[DATE_COL] = new com.elrevia.starteam.gui.model.TaskWorkTableModel.Domain1(this);
			m_cols[HOURS_COL] = new com.elrevia.starteam.gui.model.TaskWorkTableModel.Domain2(this);
			m_cols[REM_HOURS_COL] = new com.elrevia.starteam.gui.model.TaskWorkTableModel.Domain3(this);
			m_cols[NOTES_COL] = new com.elrevia.starteam.gui.model.TaskWorkTableModel.Domain4(this);
		}
		
		/// <summary>
		/// User column: shows the name of the user who did the work, looked up through the
		/// enclosing model's server.
		/// </summary>
		public class Domain : com.elrevia.starteam.gui.model.ITableColumn
		{
			private void  InitBlock(TaskWorkTableModel enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			
			/// <summary> Gets the column name.
			/// 
			/// </summary>
			/// <returns> The column name.
			/// </returns>
			public virtual System.String getColumnDisplayName()
			{
				return Res.getString(ResIDs.USER_COLUMN_NAME);
			}
			
			/// <summary> Gets the display value.
			/// 
			/// </summary>
			/// <returns> The display value.
			/// </returns>
			public virtual System.String getDisplayValue(System.Object src)
			{
				// Without a server the user id cannot be resolved, so the cell is empty.
				if (!(src is com.quavavio.starteam.WorkRecord) || enclosingInstance.m_server == null)
					return EMPTY;
				
				com.quavavio.starteam.WorkRecord rec = (com.quavavio.starteam.WorkRecord) src;
				// The lookup result is used without a null check.
				com.quavavio.starteam.User user = enclosingInstance.m_server.getUser(rec.getWorkPerformedBy());
				return user.getName();
			}
			
			/// <summary> Gets the horizontalAlignment.
			/// 
			/// </summary>
			/// <returns> HAlign.LEADING.
			/// </returns>
			public virtual HAlign getHorizontalAlignment()
			{
				return HAlign.LEADING;
			}
			
			/// <summary> Gets the icon.
			/// 
			/// </summary>
			/// <returns> null.
			/// </returns>
			public virtual com.elrevia.starteam.gui.view.IconInfo getIcon(System.Object o)
			{
				return null;
			}
			
			/// <summary> Gets whether to bold the column contents.
			/// 
			/// </summary>
			/// <returns> false.
			/// </returns>
			public virtual bool isBold(System.Object o)
			{
				return false;
			}
			
			public Domain(TaskWorkTableModel enclosingInstance)
			{
				InitBlock(enclosingInstance);
			}
			private TaskWorkTableModel enclosingInstance;
		}
		/// <summary>
		/// Date column: the work start date in short date form.
		/// </summary>
		public class Domain1 : com.elrevia.starteam.gui.model.ITableColumn
		{
			private void  InitBlock(TaskWorkTableModel enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			
			/// <summary> Gets the column name.
			/// 
			/// </summary>
			/// <returns> The column name.
			/// </returns>
			public virtual System.String getColumnDisplayName()
			{
				return Res.getString(ResIDs.DATE_COLUMN_NAME);
			}
			
			/// <summary> Gets the display value.
			/// 
			/// </summary>
			/// <returns> The display value.
			/// </returns>
			public virtual System.String getDisplayValue(System.Object src)
			{
				if (!(src is com.quavavio.starteam.WorkRecord))
					return EMPTY;
				
				com.quavavio.starteam.WorkRecord rec = (com.quavavio.starteam.WorkRecord) src;
				return SDKDisplayNames.getShortDateDisplay(rec.getDateWorkBegan());
			}
			
			/// <summary> Gets the horizontalAlignment.
			/// 
			/// </summary>
			/// <returns> HAlign.LEADING.
			/// </returns>
			public virtual HAlign getHorizontalAlignment()
			{
				return HAlign.LEADING;
			}
			
			/// <summary> Gets the icon.
			/// 
			/// </summary>
			/// <returns> null.
			/// </returns>
			public virtual com.elrevia.starteam.gui.view.IconInfo getIcon(System.Object o)
			{
				return null;
			}
			
			/// <summary> Gets whether to bold the column contents.
			/// 
			/// </summary>
			/// <returns> false.
			/// </returns>
			public virtual bool isBold(System.Object o)
			{
				return false;
			}
			
			public Domain1(TaskWorkTableModel enclosingInstance)
			{
				InitBlock(enclosingInstance);
			}
			private TaskWorkTableModel enclosingInstance;
		}
		/// <summary>
		/// Hours column: hours worked as Double text, e.g. 2.5 becomes "2.5".
		/// </summary>
		public class Domain2 : com.elrevia.starteam.gui.model.ITableColumn
		{
			private void  InitBlock(TaskWorkTableModel enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}

			/// <summary> Gets the column name.
			/// 
			/// </summary>
			/// <returns> The column name.
			/// </returns>
			public virtual System.String getColumnDisplayName()
			{
				return Res.getString(ResIDs.HOURS_COLUMN_NAME);
			}
			
			/// <summary> Gets the display value.
			/// 
			/// </summary>
			/// <returns> The display value.
			/// </returns>
			public virtual System.String getDisplayValue(System.Object src)
			{
				if (!(src is com.quavavio.starteam.WorkRecord))
					return EMPTY;
				
				com.quavavio.starteam.WorkRecord rec = (com.quavavio.starteam.WorkRecord) src;
				return java.lang.Double.toString(rec.getHoursWorked());
			}
			
			/// <summary> Gets the horizontalAlignment.
			/// 
			/// </summary>
			/// <returns> HAlign.LEADING.
			/// </returns>
			public virtual HAlign getHorizontalAlignment()
			{
				return HAlign.LEADING;
			}
			
			/// <summary> Gets the icon.
			/// 
			/// </summary>
			/// <returns> null.
			/// </returns>
			public virtual com.elrevia.starteam.gui.view.IconInfo getIcon(System.Object o)
			{
				return null;
			}
			
			/// <summary> Gets whether to bold the column contents.
			/// 
			/// </summary>
			/// <returns> false.
			/// </returns>
			public virtual bool isBold(System.Object o)
			{
				return false;
			}
			
			public Domain2(TaskWorkTableModel enclosingInstance)
			{
				InitBlock(enclosingInstance);
			}
			private TaskWorkTableModel enclosingInstance;
		}
		/// <summary>
		/// Remaining hours column, formatted the same way as the hours column.
		/// </summary>
		public class Domain3 : com.elrevia.starteam.gui.model.ITableColumn
		{
			private void  InitBlock(TaskWorkTableModel enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			
			/// <summary> Gets the column name.
			/// 
			/// </summary>
			/// <returns> The column name.
			/// </returns>
			public virtual System.String getColumnDisplayName()
			{
				return Res.getString(ResIDs.REMAINING_HOURS_COLUMN_NAME);
			}
			
			/// <summary> Gets the display value.
			/// 
			/// </summary>
			/// <returns> The display value.
			/// </returns>
			public virtual System.String getDisplayValue(System.Object src)
			{
				if (!(src is com.quavavio.starteam.WorkRecord))
					return EMPTY;
				
				com.quavavio.starteam.WorkRecord rec = (com.quavavio.starteam.WorkRecord) src;
				return java.lang.Double.toString(rec.getHoursRemaining());
			}
			
			/// <summary> Gets the horizontalAlignment.
			/// 
			/// </summary>
			/// <returns> HAlign.LEADING.
			/// </returns>
			public virtual HAlign getHorizontalAlignment()
			{
				return HAlign.LEADING;
			}
			
			/// <summary> Gets the icon.
			/// 
			/// </summary>
			/// <returns> null.
			/// </returns>
			public virtual com.elrevia.starteam.gui.view.IconInfo getIcon(System.Object o)
			{
				return null;
			}
			
			/// <summary> Gets whether to bold the column contents.
			/// 
			/// </summary>
			/// <returns> false.
			/// </returns>
			public virtual bool isBold(System.Object o)
			{
				return false;
			}
			
			public Domain3(TaskWorkTableModel enclosingInstance)
			{
				InitBlock(enclosingInstance);
			}
			private TaskWorkTableModel enclosingInstance;
		}
		/// <summary>
		/// Notes column: notes limited to MAX_NOTES_LENGTH for display.
		/// </summary>
		public class Domain4 : com.elrevia.starteam.gui.model.ITableColumn
		{
			private void  InitBlock(TaskWorkTableModel enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			
			/// <summary> Gets the column name.
			/// 
			/// </summary>
			/// <returns> The column name.
			/// </returns>
			public virtual System.String getColumnDisplayName()
			{
				return Res.getString(ResIDs.COMMENT_COLUMN_NAME);
			}
			
			/// <summary> Gets the display value.
			/// 
			/// </summary>
			/// <returns> The display value.
			/// </returns>
			public virtual System.String getDisplayValue(System.Object src)
			{
				if (!(src is com.quavavio.starteam.WorkRecord))
					return EMPTY;
					
				com.quavavio.starteam.WorkRecord rec = (com.quavavio.starteam.WorkRecord) src;
				return SDKDisplayNames.shorten(rec.getNotes(), MAX_NOTES_LENGTH);
			}
			
			/// <summary> Gets the horizontalAlignment.
			/// 
			/// </summary>
			/// <returns> HAlign.LEADING.
			/// </returns>
			public virtual HAlign getHorizontalAlignment()
			{
				return HAlign.LEADING;
			}
			
			/// <summary> Gets the icon.
			/// 
			/// </summary>
			/// <returns> null.
			/// </returns>
			public virtual com.elrevia.starteam.gui.view.IconInfo getIcon(System.Object o)
			{
				return null;
			}
			
			/// <summary> Gets whether to bold the column contents.
			/// 
			/// </summary>
			/// <returns> false.
			/// </returns>
			public virtual bool isBold(System.Object o)
			{
				return false;
			}
			
			public Domain4(TaskWorkTableModel enclosingInstance)
			{
				InitBlock(enclosingInstance);
			}
			private TaskWorkTableModel enclosingInstance;
		}
	}
}
