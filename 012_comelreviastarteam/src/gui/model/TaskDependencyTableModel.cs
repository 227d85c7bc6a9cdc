/*
 * Shows the dependencies of one task as a six-column table, one row per element of the vector
 * passed to setData. Each column object keeps a reference to this model. For a row that is a
 * TaskDependency, a column resolves the task at the other end through getDepTask, which searches
 * the current task's parent folder for items of the same type with a matching object ID. The
 * m_isPre flag decides whether that lookup uses the dependency's predecessor ID or its task ID, so
 * setData and setIsPre should both be called before rows are drawn. A row that is not a
 * TaskDependency, or whose task is not in that folder, shows an empty string in every column.
 */
using System;
using com.quavavio.starteam;
using com.quavavio.starteam.vts.comm;
using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui.model
{
	public class TaskDependencyTableModel : ITableModel
	{
		/// <summary>
		/// Starts with an empty vector so getRowCount returns 0 before setData, and builds the
		/// column array once. m_task stays null until setData; only getDepTask reads it, and with
		/// no rows no cell is ever resolved.
		/// </summary>
		public TaskDependencyTableModel()
		{
			m_data = new java.util.Vector();
			m_cols = null;
			m_isPre = true;
			m_task = null;

			setupColumns();

			return;
		}

		/// <summary>
		/// Keeps the caller's vector itself, so later changes to it appear in the table on the next
		/// read. The task given here is the one whose folder getDepTask searches. A null data
		/// vector makes getRowCount report 0.
		/// </summary>
		public virtual void setData(Task task, java.util.Vector data)
		{
			m_task = task;
			m_data = data;
			return;
		}

		/// <summary>
		/// Fixed at 6 to match the array built in setupColumns; adding a column means changing
		/// both.
		/// </summary>
		public virtual int getColumnCount()
		{
			return 6;
		}

		public virtual int getRowCount()
		{
			if(m_data == null)
			{
				return 0;
			}
			return m_data.size();
		}

		/// <summary>
		/// The index goes straight to Vector.elementAt, so it must be from 0 to getRowCount() - 1;
		/// the returned object is what each column receives as src.
		/// </summary>
		public virtual Object getRowObject(int row)
		{
			return m_data.elementAt(row);
		}

		/// <summary>
		/// col indexes m_cols directly and must be 0 to 5.
		/// </summary>
		public virtual ITableColumn getTableColumn(int col)
		{
			return m_cols[col];
		}

		private void setupColumns()
		{
			// Array position is display order: task number, status, name, constraint type, lag
			// time, unique ID. Each column gets this model so it can call getDepTask and see the
			// current m_isPre and m_task.
			m_cols = new ITableColumn[6];
			m_cols[0] = new TaskDependencyTableModel.TaskIDColumn(this);
			m_cols[1] = new TaskDependencyTableModel.StatusColumn(this);
			m_cols[2] = new TaskDependencyTableModel.NameColumn(this);
			m_cols[3] = new TaskDependencyTableModel.ConstraintTypeColumn(this);
			m_cols[4] = new TaskDependencyTableModel.LagTimeColumn(this);
			m_cols[5] = new TaskDependencyTableModel.UIDColumn(this);
			return;
		}

		/// <summary>
		/// Columns read the flag for every cell, so a change shows on the next repaint without
		/// rebuilding the columns.
		/// </summary>
		public virtual void setIsPre(bool isPre)
		{
			m_isPre = isPre;
			return;
		}

		public virtual bool getIsPre()
		{
			return m_isPre;
		}

		/// <summary>
		/// Finds the task at the other end of a dependency, or returns null if none matches. It
		/// asks the parent folder of m_task for every item whose type name matches m_task's, so
		/// m_task must already be set. Every cell of every column calls this, so drawing 10 rows
		/// runs 60 folder fetches and scans.
		/// </summary>
		private Task getDepTask(TaskDependency dep)
		{
			Item[] tasks = m_task.getParentFolder().getItems(m_task.getType().getName());
			int taskID;
			// True reads the predecessor ID and false reads the dependency's own task ID, as
			// chosen through setIsPre.
			if(m_isPre == true)
			{
				//task is the predecessor
				taskID = dep.getPredecessorID();
			}
			else
			{
				//task is the dependent task
				taskID = dep.getTaskID();
			}

			Task task = null;
			// Each item is cast to Task and compared by object ID. The first match wins, and any
			// later item with the same ID is ignored.
			for(int i = 0; i < tasks.Length; i++)
			{
				Task temp = (Task)tasks[i];
				if(temp.getObjectID() == taskID)
				{
					task = temp;
					break;
				}
			}
			return task;
		}

		[com.ms.vjsharp.cor.JavaFlags(4227076)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual Object MemberwiseClone()
		{
			Object tmpObjVar = (Object)com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return (Object)base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		/// <summary>
		/// Returned by every column for a row it cannot resolve.
		/// </summary>
		private const string EMPTY = "";
		/// <summary>
		/// Row objects; rows that are not TaskDependency instances show blank in every column.
		/// </summary>
		private java.util.Vector m_data;
		private ITableColumn[] m_cols;
		/// <summary>
		/// Which end of a dependency each row shows; starts true.
		/// </summary>
		private bool m_isPre;
		/// <summary>
		/// The task whose dependencies are listed; its folder and type decide where getDepTask
		/// searches.
		/// </summary>
		private Task m_task;

		/// <summary>
		/// Shows the resolved task's number as a decimal string, not the object ID used to find it.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/starteam/gui/model/ITableColumn;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class TaskIDColumn : ITableColumn
		{
			/// <summary>
			/// The owning model, set in the constructor and used to call getDepTask.
			/// </summary>
			private TaskDependencyTableModel __Outer_this;
			
			public virtual String getColumnDisplayName()
			{
				return Res.getString(ResIDs.TASK_ID_COLUMN_NAME);
			}

			/// <summary>
			/// Non-dependency rows and unresolved tasks both give EMPTY; the same two checks open
			/// every column's getDisplayValue.
			/// </summary>
			public virtual String getDisplayValue(Object src)
			{
				if(!(src is TaskDependency))
				{
					return EMPTY;
				}

				Task task = __Outer_this.getDepTask((TaskDependency)src);
				if(task == null)
				{
					return EMPTY;
				}
				return java.lang.Integer.toString(task.getNumber());
			}

			/// <summary>
			/// Every column aligns leading, shows no icon and never uses bold.
			/// </summary>
			public virtual HAlign getHorizontalAlignment()
			{
				return HAlign.LEADING;
			}

			public virtual com.elrevia.starteam.gui.view.IconInfo getIcon(Object o)
			{
				return null;
			}

			public virtual bool isBold(Object o)
			{
				return false;
			}

			public TaskIDColumn(TaskDependencyTableModel paramThis)
			{
				__Outer_this = paramThis;
			}

			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227076)]
			public virtual Object MemberwiseClone()
			{
				Object tmpObjVar = (Object)com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return (Object)base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Shows the resolved task's status, turned into a display name by the task itself.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/starteam/gui/model/ITableColumn;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class StatusColumn : ITableColumn
		{
			private TaskDependencyTableModel __Outer_this;
			
			public virtual String getColumnDisplayName()
			{
				return Res.getString(ResIDs.CURRENT_STATUS_COLUMN_NAME);
			}

			public virtual String getDisplayValue(Object src)
			{
				if(!(src is TaskDependency))
				{
					return EMPTY;
				}

				Task task = __Outer_this.getDepTask((TaskDependency)src);
				if(task == null)
				{
					return EMPTY;
				}
				
				return task.getStatusDisplayName(task.getStatus());
			}

			public virtual HAlign getHorizontalAlignment()
			{
				return HAlign.LEADING;
			}

			public virtual com.elrevia.starteam.gui.view.IconInfo getIcon(Object o)
			{
				return null;
			}

			public virtual bool isBold(Object o)
			{
				return false;
			}

			public StatusColumn(TaskDependencyTableModel paramThis)
			{
				__Outer_this = paramThis;
			}

			[com.ms.vjsharp.cor.JavaFlags(4227076)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				Object tmpObjVar = (Object)com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return (Object)base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Shows the resolved task's name.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/starteam/gui/model/ITableColumn;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class NameColumn : ITableColumn
		{
			private TaskDependencyTableModel __Outer_this;
			
			public virtual String getColumnDisplayName()
			{
				return Res.getString(ResIDs.NAME_COLUMN_NAME);
			}

			public virtual String getDisplayValue(Object src)
			{
				if(!(src is TaskDependency))
				{
					return EMPTY;
				}

				Task task = __Outer_this.getDepTask((TaskDependency)src);
				if(task == null)
				{
					return EMPTY;
				}

				return task.getName();
			}

			public virtual HAlign getHorizontalAlignment()
			{
				return HAlign.LEADING;
			}

			public virtual com.elrevia.starteam.gui.view.IconInfo getIcon(Object o)
			{
				return null;
			}

			public virtual bool isBold(Object o)
			{
				return false;
			}

			public NameColumn(TaskDependencyTableModel paramThis)
			{
				__Outer_this = paramThis;
			}

			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227076)]
			public virtual Object MemberwiseClone()
			{
				Object tmpObjVar = (Object)com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return (Object)base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Shows the resolved task's constraint type as its display name.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/starteam/gui/model/ITableColumn;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class ConstraintTypeColumn : ITableColumn
		{
			private TaskDependencyTableModel __Outer_this;
			
			public virtual String getColumnDisplayName()
			{
				return Res.getString(ResIDs.CONSTRAINT_TYPE_COLUMN_NAME);
			}

			public virtual String getDisplayValue(Object src)
			{
				if(!(src is TaskDependency))
				{
					return EMPTY;
				}

				Task task = __Outer_this.getDepTask((TaskDependency)src);
				if(task == null)
				{
					return EMPTY;
				}
				
				return task.getConstraintTypeDisplayName(task.getConstraintType());
			}

			public virtual HAlign getHorizontalAlignment()
			{
				return HAlign.LEADING;
			}

			public virtual com.elrevia.starteam.gui.view.IconInfo getIcon(Object o)
			{
				return null;
			}

			public virtual bool isBold(Object o)
			{
				return false;
			}

			public ConstraintTypeColumn(TaskDependencyTableModel paramThis)
			{
				__Outer_this = paramThis;
			}

			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227076)]
			public virtual Object MemberwiseClone()
			{
				Object tmpObjVar = (Object)com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return (Object)base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Shows the lag time held on the dependency row itself.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/starteam/gui/model/ITableColumn;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class LagTimeColumn : ITableColumn
		{
			private TaskDependencyTableModel __Outer_this;
			
			public virtual String getColumnDisplayName()
			{
				return Res.getString(ResIDs.LAG_TIME_COLUMN_NAME);
			}

			public virtual String getDisplayValue(Object src)
			{
				if(!(src is TaskDependency))
				{
					return EMPTY;
				}

				// The found task is not used for the value, but when it is null the lag cell is
				// blank like the rest of the row.
				Task task = __Outer_this.getDepTask((TaskDependency)src);
				if(task == null)
				{
					return EMPTY;
				}

				return java.lang.Integer.toString(((TaskDependency)src).getLagTime());
			}

			public virtual HAlign getHorizontalAlignment()
			{
				return HAlign.LEADING;
			}

			public virtual com.elrevia.starteam.gui.view.IconInfo getIcon(Object o)
			{
				return null;
			}

			public virtual bool isBold(Object o)
			{
				return false;
			}

			public LagTimeColumn(TaskDependencyTableModel paramThis)
			{
				__Outer_this = paramThis;
			}

			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227076)]
			public virtual Object MemberwiseClone()
			{
				Object tmpObjVar = (Object)com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return (Object)base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Shows the resolved task's unique ID as a decimal string.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/starteam/gui/model/ITableColumn;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class UIDColumn : ITableColumn
		{
			private TaskDependencyTableModel __Outer_this;
			
			public virtual String getColumnDisplayName()
			{
				return Res.getString(ResIDs.PROJECT_UNIQUE_ID_COLUMN_NAME);
			}

			public virtual String getDisplayValue(Object src)
			{
				if(!(src is TaskDependency))
				{
					return EMPTY;
				}

				Task task = __Outer_this.getDepTask((TaskDependency)src);
				if(task == null)
				{
					return EMPTY;
				}
				return java.lang.Integer.toString(task.getUniqueID());
			}

			public virtual HAlign getHorizontalAlignment()
			{
				return HAlign.LEADING;
			}

			public virtual com.elrevia.starteam.gui.view.IconInfo getIcon(Object o)
			{
				return null;
			}

			public virtual bool isBold(Object o)
			{
				return false;
			}

			public UIDColumn(TaskDependencyTableModel paramThis)
			{
				__Outer_this = paramThis;
			}

			[com.ms.vjsharp.cor.JavaFlags(4227076)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				Object tmpObjVar = (Object)com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return (Object)base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
