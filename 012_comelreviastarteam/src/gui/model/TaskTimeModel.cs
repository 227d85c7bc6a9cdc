/*
 * Holds pending edits to nine schedule values of one task: planned start, finish and hours; actual
 * start, finish and hours; and the start, finish and hours variances. Each getter returns the
 * pending value when one is set, and otherwise reads the task property named by the server's
 * property names; setters only record the pending value. updateTaskTime reports whether anything
 * is pending and, when asked, writes the pending values to the task and clears them. setTask must
 * be given a non-null task before any getter runs without a pending value, because those reads go
 * through m_task and m_propNames.
 */
using System;
using com.quavavio.util;
using com.quavavio.starteam;
using com.quavavio.starteam.vts.comm;
using com.elrevia.starteam.gui.model;
using java.util;

namespace com.elrevia.starteam.gui.model
{
	public class TaskTimeModel
	{
		public TaskTimeModel()
		{
			m_planStart = null;
			m_planEnd = null;
			m_planHours = null;
			m_actualStart = null;
			m_actualEnd = null;
			m_actualHours = null;
			m_varStart = null;
			m_varEnd = null;
			m_varHours = null;
			m_task = null;
			m_propNames = null;
			return;
		}

		/// <summary>
		/// Clears every pending edit, so switching tasks, or setting the same task again, discards
		/// unsaved changes. Property names come from the task's server; a null task leaves them
		/// null.
		/// </summary>
		public virtual void setTask(Task task)
		{
			m_task = task;
			if(m_task != null)
			{
				m_propNames = m_task.getServer().getPropertyNames();
			}
			else
			{
				m_propNames = null;
			}
			m_planStart = null;
			m_planEnd = null;
			m_planHours = null;
			m_actualStart = null;
			m_actualEnd = null;
			m_actualHours = null;
			m_varStart = null;
			m_varEnd = null;
			m_varHours = null;
			return;
		}

		public virtual Task getTask()
		{
			return m_task;
		}

		public virtual OLEDate getPlanStart()
		{
			if(m_planStart != null)
			{
				return m_planStart;
			}
			// With no pending edit the value comes from the task; every getter below follows the
			// same fallback.
			return (OLEDate)m_task.get(m_propNames.TASK_ESTIMATED_START);
		}

		public virtual void setPlanStart(OLEDate date)
		{
			// Null means no edit, so passing null makes the getter fall back to the task's value
			// again; the same holds for every setter.
			m_planStart = date;
			return;
		}

		public virtual OLEDate getPlanEnd()
		{
			if(m_planEnd != null)
			{
				return m_planEnd;
			}
			return (OLEDate)m_task.get(m_propNames.TASK_ESTIMATED_FINISH);
		}

		public virtual void setPlanEnd(OLEDate date)
		{
			m_planEnd = date;
			return;
		}

		public virtual java.lang.Double getPlanHours()
		{
			if(m_planHours != null)
			{
				return m_planHours;
			}
			return (java.lang.Double)m_task.get(m_propNames.TASK_ESTIMATED_HOURS);
		}

		public virtual void setPlanHours(java.lang.Double hours)
		{
			m_planHours = hours;
			return;
		}

		public virtual OLEDate getActualStart()
		{
			if(m_actualStart != null)
			{
				return m_actualStart;
			}
			return (OLEDate)m_task.get(m_propNames.TASK_ACTUAL_START);
		}

		public virtual void setActualStart(OLEDate date)
		{
			m_actualStart = date;
			return;
		}

		public virtual OLEDate getActualEnd()
		{
			if(m_actualEnd != null)
			{
				return m_actualEnd;
			}
			return (OLEDate)m_task.get(m_propNames.TASK_ACTUAL_FINISH);
		}

		public virtual void setActualEnd(OLEDate date)
		{
			m_actualEnd = date;
			return;
		}

		public virtual java.lang.Double getActualHours()
		{
			if(m_actualHours != null)
			{
				return m_actualHours;
			}
			return (java.lang.Double)m_task.get(m_propNames.TASK_ACTUAL_HOURS);
		}

		public virtual void setActualHours(java.lang.Double hours)
		{
			m_actualHours = hours;
			return;
		}

		public virtual java.lang.Integer getVarianceStart()
		{
			if(m_varStart != null)
			{
				return m_varStart;
			}
			return (java.lang.Integer)m_task.get(m_propNames.TASK_ESTIMATED_START_VARIANCE);
		}

		public virtual void setVarianceStart(java.lang.Integer value)
		{
			m_varStart = value;
			return;
		}

		public virtual java.lang.Integer getVarianceEnd()
		{
			if(m_varEnd != null)
			{
				return m_varEnd;
			}
			return (java.lang.Integer)m_task.get(m_propNames.TASK_ESTIMATED_FINISH_VARIANCE);
		}

		public virtual void setVarianceEnd(java.lang.Integer value)
		{
			m_varEnd = value;
			return;
		}

		public virtual java.lang.Double getVarianceHours()
		{
			if(m_varHours != null)
			{
				return m_varHours;
			}
			return (java.lang.Double)m_task.get(m_propNames.TASK_ESTIMATED_HOURS_VARIANCE);
		}

		public virtual void setVarianceHours(java.lang.Double hours)
		{
			m_varHours = hours;
			return;
		}

		/// <summary>
		/// Compares the effective planned dates, pending or stored, and both must be present
		/// because createDate is called on each. A start strictly after the finish reports an error
		/// through handle and returns false; equal dates pass.
		/// </summary>
		public virtual bool verifyPlanTime(ErrorHandler handle)
		{
			bool ret = true;
			OLEDate planStart = getPlanStart();
			OLEDate planEnd = getPlanEnd();
			Date sDate = planStart.createDate();
			Date fDate = planEnd.createDate();
			if(sDate.after(fDate) == true)
			{
				handle.handleMessage(null, Res.getString(ResIDs.PLANNED_FINISH_TIME_WARNING_MSG), null, 0, 0, ErrorHandler.ERROR);
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// With doChange false, this only reports whether any of the nine edits is pending. With
		/// doChange true, it also puts each pending value on the task under its property name. For
		/// example, if only planned hours was set, a false call returns true and leaves the task
		/// alone, while a true call writes the estimated hours and also returns true.
		/// </summary>
		public virtual bool updateTaskTime(bool doChange)
		{
			bool modified = false;

			Object edit = m_planStart;
			if(edit != null)
			{
				if(doChange)
				{
					m_task.put(m_propNames.TASK_ESTIMATED_START, edit);
				}
				modified = true;
			}

			edit = m_planEnd;
			if(edit != null)
			{
				if(doChange)
				{
					m_task.put(m_propNames.TASK_ESTIMATED_FINISH, edit);
				}
				modified = true;
			}

			edit = m_planHours;
			if(edit != null)
			{
				if(doChange)
				{
					m_task.put(m_propNames.TASK_ESTIMATED_HOURS, edit);
				}
				modified = true;
			}

			edit = m_actualStart;
			if(edit != null)
			{
				if(doChange)
				{
					m_task.put(m_propNames.TASK_ACTUAL_START, edit);
				}
				modified = true;
			}
			
			edit = m_actualEnd;
			if(edit != null)
			{
				if(doChange)
				{
					m_task.put(m_propNames.TASK_ACTUAL_FINISH, edit);
				}
				modified = true;
			}
			
			edit = m_actualHours;
			if(edit != null)
			{
				if(doChange)
				{
					m_task.put(m_propNames.TASK_ACTUAL_HOURS, edit);
				}
				modified = true;
			}

			edit = m_varStart;
			if(edit != null)
			{
				if(doChange)
				{
					m_task.put(m_propNames.TASK_ESTIMATED_START_VARIANCE, edit);
				}
				modified = true;
			}

			edit = m_varEnd;
			if(edit != null)
			{
				if(doChange)
				{
					m_task.put(m_propNames.TASK_ESTIMATED_FINISH_VARIANCE, edit);
				}
				modified = true;
			}

			edit = m_varHours;
			if(edit != null)
			{
				if(doChange)
				{
					m_task.put(m_propNames.TASK_ESTIMATED_HOURS_VARIANCE, edit);
				}
				modified = true;
			}

			if(doChange == true)
			{
				// Re-running setTask clears every pending field after the writes, so a second call
				// returns false until something is set again.
				setTask(m_task);
			}

			return modified;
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

		/// <summary>
		/// Each pending field is null when there is no edit, and the task's stored value is shown
		/// instead.
		/// </summary>
		private com.quavavio.util.OLEDate m_planStart;
		private com.quavavio.util.OLEDate m_planEnd;
		private java.lang.Double m_planHours;
		private com.quavavio.util.OLEDate m_actualStart;
		private com.quavavio.util.OLEDate m_actualEnd;
		private java.lang.Double m_actualHours;
		private java.lang.Integer m_varStart;
		private java.lang.Integer m_varEnd;
		private java.lang.Double m_varHours;
		private com.quavavio.starteam.Task m_task;
		private com.quavavio.starteam.PropertyNames m_propNames;
	}
}
