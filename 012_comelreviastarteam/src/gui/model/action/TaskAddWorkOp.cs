/*
 * Adds a work record to one selected task. isEnabled allows the action only for a single Task in a
 * suitable state, and segregate hands the whole selection on as one group. doBulkOperation then
 * builds a record for the current session user, starts it at the current time, and passes it to
 * DialogUtils.addWorkRecord, whose result it returns.
 */
using com.ms.vjsharp.cor;
using com.quavavio.starteam;
using com.quavavio.util;
using System.Runtime.CompilerServices;

#pragma warning disable CS0109

namespace com.elrevia.starteam.gui.model.action
{
	public class TaskAddWorkOp : BulkItemsOperation
	{
		public override string getID()
		{
			return "starteam.task.addwork";
		}

		[JavaFlags(4)]
		public override Items getValidItems(Items list, ItemCollection skipped)
		{
			return list;
		}

		[JavaFlags(4)]
		public override bool isEnabled(Items list)
		{
			// Only a one-item selection holding a Task can be enabled; any other count or item
			// type gives false.
			if (list.size() == 1 && list.getAt(0) is Task) return isWorkEnabled((Task)list.getAt(0));
			return false;
		}

		[JavaFlags(4)]
		public override bool doBulkOperation(ItemContainer container, Items validItems, ErrorHandler h)
		{
			Item item = validItems.getAt(0);
			if (item is Task)
			{
				// The record belongs to the user of the session that the task's server is using.
				int userID = item.getServer().getSession().getUserID();
				WorkRecord workRecord = new WorkRecord((Task)item, userID);
				workRecord.setDateWorkBegan(new OLEDate(java.util.Calendar.getInstance().getTime()));
				return DialogUtils.addWorkRecord(container, (Task)item, workRecord);
			}
			return false;
		}

		[JavaFlags(4)]
		public override Items[] segregate(Items selection)
		{
			int groupCount = 1;
			if (groupCount >= 0)
			{
				Items[] groups = new Items[groupCount];
				// The selection is not split, so doBulkOperation receives all of it.
				groups[0] = selection;
				return groups;
			}
			throw new java.lang.NegativeArraySizeException();
		}

		/// <summary>
		/// New tasks always qualify, and disembodied tasks qualify only if they already have work
		/// records; other tasks are blocked when finished or closed.
		/// </summary>
		private bool isWorkEnabled(Task task)
		{
			if (task.isNew())
			{
				return true;
			}
			if (task.isDisembodied())
			{
				return task.getWorkRecordCount() > 0;
			}
			PropertyEnums propertyEnums = task.getServer().getPropertyEnums();
			PropertyNames propertyNames = task.getServer().getPropertyNames();
			Property property = task.getType().propertyForName(propertyNames.TASK_STATUS);
			int integer = task.getInt(propertyNames.TASK_STATUS);
			if (task.getWorkRecordCount() > 0)
			{
				if (integer == propertyEnums.TASK_STATUS_FINISHED || integer == propertyEnums.TASK_STATUS_CLOSED)
				{
					return false;
				}
				return true;
			}
			// A task without work records also needs no children: an open task with 2 children
			// gives false, and one with 0 children gives true.
			if (integer != propertyEnums.TASK_STATUS_FINISHED && integer != propertyEnums.TASK_STATUS_CLOSED)
			{
				return task.getChildrenCount() <= 0;
			}
			return false;
		}
	}
}
