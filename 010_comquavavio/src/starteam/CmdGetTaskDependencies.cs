/*
 * Fetches the dependency links of one task from the server. The constructor captures the task's
 * object ID and a snapshot time, and push sends them after the type code. pop turns each returned
 * dependency record into a TaskDependency item in a vector that getDependencies exposes.
 */
using System.ComponentModel;
using java.lang;
using java.util;
using com.quavavio.util;
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
namespace com.quavavio.starteam
{
	internal partial class CmdGetTaskDependencies : CommandMacro
	{
		private Task m_task;
		/// <summary>
		/// PREDECESSORS and SUCCESSORS are the values meant for the type argument, which push sends
		/// unchanged as the first request field.
		/// </summary>
		public const int PREDECESSORS = 0;

		public const int SUCCESSORS = 1;

		private int m_taskID;

		private double m_snapshotTime;

		private Vector m_dependencies;

		private int m_type;

		private static CommandRoute m_route;

		public CmdGetTaskDependencies(Task task, int type)
		{
			initFields();
			m_task = task;
			m_type = type;
			m_taskID = ((Item)m_task).getInt(((Item)task).getPropertyNames().OBJECT_ID);
			// A task without a snapshot time falls back to the value of a freshly constructed
			// OLEDate.
			if (((Item)m_task).getSnapshotTime() != null)
			{
				m_snapshotTime = ((Item)m_task).getSnapshotTime().getDoubleValue();
			}
			else
			{
				m_snapshotTime = new OLEDate().getDoubleValue();
			}
		}

		public virtual Vector getDependencies()
		{
			return m_dependencies;
		}

		protected internal override bool isRetrySupported()
		{
			return true;
		}

		protected internal override void push(Command cmd)
		{
			cmd.writeInt(m_type);
			cmd.writeInt(m_taskID);
			cmd.writeTime(m_snapshotTime);
		}

		protected internal override void pop(Command cmd)
		{
			// The type is looked up once per reply and shared by every TaskDependency built below,
			// and a new vector on each pop keeps a retry from adding duplicates.
			Type type = ((Item)m_task).getServer().typeForName(((Item)m_task).getTypeNames().TASKDEPENDENCY);
			m_dependencies = new Vector();
			int count = cmd.readInt();
			for (int i = 0; i < count; i++)
			{
				StDependency stDependency = new StDependency();
				stDependency.readGuts(cmd);
				TaskDependency taskDependency = new TaskDependency(stDependency.m_predecessorID, stDependency.m_taskID, stDependency.m_lagTime, stDependency.m_typeCode, type);
				taskDependency.put(((Item)m_task).getPropertyNames().OBJECT_ID, new Integer(stDependency.m_objectID));
				m_dependencies.addElement(taskDependency);
			}
			// A second count-prefixed list of integers follows; its values are read only to move
			// past them and are not kept.
			count = cmd.readInt();
			for (int j = 0; j < count; j++)
			{
				cmd.readInt();
			}
		}

		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private void initFields()
		{
			m_dependencies = null;
		}

		static CmdGetTaskDependencies()
		{
			m_route = new CommandRoute(3, new CommandId(5));
		}
	}
}
