/*
 * Applies task workflow rules using m_pn, m_pe, m_item, limitValues and propertyChanged, none of
 * which are declared here. A status change narrows the status property to the values
 * getRestrictedStatus allows from the new status. A positive work record count on a pending or
 * ready-to-start task moves it to in progress. isRequired marks the task name as required and
 * rejects a percent complete outside 0 to 100.
 */
using System;
using com.quavavio.starteam;
using com.quavavio.starteam.vts.comm;
using com.elrevia.starteam.gui.model;
using java.util;

namespace com.elrevia.starteam.gui.model
{
	public class TaskWorkflowHandler : WorkflowHandler
	{
		public TaskWorkflowHandler()
		{
		}

		public override void  initializeProperties()
		{

		}

		/// <summary>
		/// For both watched properties, a value that is not an Integer is ignored; any other
		/// property is left alone.
		/// </summary>
		public override void processPropertyChange(Property prop, Object value)
		{
			if(prop.getName().Equals(m_pn.TASK_STATUS)==true)
			{
				if(value is java.lang.Integer)
				{
					int status = ((java.lang.Integer)value).intValue();
					java.lang.Integer[] allow = getRestrictedStatus(status);
					limitValues(prop, allow);
				}
				return;
			}
			if(prop.getName().Equals(m_pn.TASK_WORKRECORD_COUNT)==true)
			{
				if(value is java.lang.Integer)
				{
					if(m_item is Task)
					{
						Task task = (Task)m_item;
						int status = task.getStatus();
						int count = ((java.lang.Integer)value).intValue();
						// Only a count above zero triggers the change. The status compared is the
						// task's current getStatus, so a task that is in progress, on hold,
						// finished or closed is not changed.
						if(count > 0)
						{
							if(status == m_pe.TASK_STATUS_PENDING ||
								status == m_pe.TASK_STATUS_READY_TO_START)
							{
								propertyChanged(m_item.getType().propertyForName(m_pn.TASK_STATUS),
									new java.lang.Integer(m_pe.TASK_STATUS_IN_PROGRESS));
							}
						}
					}
					return;
				}
				return;
			}
			return;
		}

		public override bool isRequired(Property prop)
		{
			if(m_pn.TASK_NAME.Equals(prop.getName())==true)
			{
				return true;
			}
			if(prop.getName().Equals(m_pn.TASK_PERCENT_COMPLETE)==true)
			{
				// Reads the item's current value rather than a value passed in. For example, 150
				// throws a BasicClientException whose message is formatted with 0 and 100, while
				// any value from 0 to 100 inclusive returns false, like every property other than
				// the task name.
				int val = m_item.getInt(prop.getName());
				if(val < 0 || val > 100)
				{
					Object[] range = new Object[2];
					range[0] = new java.lang.Integer(0);
					range[1] = new java.lang.Integer(100);
					String msg = Res.formatKey(ResIDs.TASK_PERCENT_COMPLETE_WARNING_MESSAGE, 
						range);
					throw new BasicClientException(msg);
				}
			}
			return false;
		}

		/// <summary>
		/// Later statuses offer fewer choices. Pending or ready to start allows six values; in
		/// progress or hold drops ready to start; finished or closed also drops hold. Any other
		/// status yields an empty array.
		/// </summary>
		private java.lang.Integer[] getRestrictedStatus(int stat)
		{
			java.lang.Integer[] allowed;
			if(stat == m_pe.TASK_STATUS_PENDING ||
				stat == m_pe.TASK_STATUS_READY_TO_START)
			{
				allowed = new java.lang.Integer[6];
				allowed[0] = new java.lang.Integer(m_pe.TASK_STATUS_PENDING);
				allowed[1] = new java.lang.Integer(m_pe.TASK_STATUS_READY_TO_START);
				allowed[2] = new java.lang.Integer(m_pe.TASK_STATUS_IN_PROGRESS);
				allowed[3] = new java.lang.Integer(m_pe.TASK_STATUS_FINISHED);
				allowed[4] = new java.lang.Integer(m_pe.TASK_STATUS_CLOSED);
				allowed[5] = new java.lang.Integer(m_pe.TASK_STATUS_HOLD);
			}
			else if(stat == m_pe.TASK_STATUS_IN_PROGRESS ||
				stat == m_pe.TASK_STATUS_HOLD)
			{
				allowed = new java.lang.Integer[5];
				allowed[0] = new java.lang.Integer(m_pe.TASK_STATUS_PENDING);
				allowed[1] = new java.lang.Integer(m_pe.TASK_STATUS_IN_PROGRESS);
				allowed[2] = new java.lang.Integer(m_pe.TASK_STATUS_FINISHED);
				allowed[3] = new java.lang.Integer(m_pe.TASK_STATUS_CLOSED);
				allowed[4] = new java.lang.Integer(m_pe.TASK_STATUS_HOLD);
			}
			else if(stat == m_pe.TASK_STATUS_FINISHED ||
				stat == m_pe.TASK_STATUS_CLOSED)
			{
				allowed = new java.lang.Integer[4];
				allowed[0] = new java.lang.Integer(m_pe.TASK_STATUS_PENDING);
				allowed[1] = new java.lang.Integer(m_pe.TASK_STATUS_IN_PROGRESS);
				allowed[2] = new java.lang.Integer(m_pe.TASK_STATUS_FINISHED);
				allowed[3] = new java.lang.Integer(m_pe.TASK_STATUS_CLOSED);
			}
			else
			{
				allowed = new java.lang.Integer[0];
			}
			return allowed;
		}
	}
}
