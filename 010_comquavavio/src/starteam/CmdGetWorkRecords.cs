/*
 * Loads the work records of one task: push sends the task's object ID and its modified time, and
 * pop reads a count-prefixed list of WorkRecord entries, each read with the task passed in.
 * getRecords returns null until pop has run.
 */
using System.ComponentModel;
using java.lang;
using java.util;
using com.quavavio.util;
using com.quavavio.starteam.vts.comm;
namespace com.quavavio.starteam
{
	internal partial class CmdGetWorkRecords : CommandMacro
	{
		private Task m_task;
		private Vector m_records;

		private static CommandRoute m_route;

		public CmdGetWorkRecords(Task task)
		{
			initFields();
			m_task = task;
		}

		public virtual Vector getRecords()
		{
			return m_records;
		}

		protected internal override bool isRetrySupported()
		{
			return true;
		}

		protected internal override void push(Command cmd)
		{
			PropertyNames propertyNames = ((Item)m_task).getPropertyNames();
			Integer integer = (Integer)((Item)m_task).get(propertyNames.OBJECT_ID);
			cmd.writeInt(integer.intValue());
			// The modified time goes out as the OLEDate's double value, the same form
			// CmdGetTaskDependencies uses for its snapshot time.
			OLEDate oLEDate = (OLEDate)((Item)m_task).get(propertyNames.MODIFIED_TIME);
			cmd.writeTime(oLEDate.getDoubleValue());
		}

		protected internal override void pop(Command cmd)
		{
			// A new vector on each pop means a retried call keeps no records from an earlier
			// reply.
			m_records = new Vector();
			int count = cmd.readInt();
			for (int i = 0; i < count; i++)
			{
				WorkRecord value = WorkRecord.read(cmd, m_task);
				m_records.addElement(value);
			}
		}

		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private void initFields()
		{
			m_records = null;
		}

		static CmdGetWorkRecords()
		{
			m_route = new CommandRoute(3, new CommandId(12));
		}
	}
}
