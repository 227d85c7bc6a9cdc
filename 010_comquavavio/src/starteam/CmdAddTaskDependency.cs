namespace com.quavavio.starteam
{
	using com.quavavio.starteam.vts.comm;
	using com.quavavio.starteam.vts.pickle;

	/// <summary>Use the TASK_ADD_DEPENDENCY command to create a new task dependency.</summary>
	internal class CmdAddTaskDependency : CommandMacro
	{
		private TaskDependency m_dependency;
		private int m_ID;

		public CmdAddTaskDependency(TaskDependency dependency)
		{
			this.m_dependency = dependency;
		}

		/// <summary>Returns the item's assigned historical ID.</summary>
		public virtual int getID()
		{
			return m_ID;
		}

		// CommandMacro
		protected internal override bool isRetrySupported()
		{
			return base.isRetrySupportedForEditCommand();
		}

		// Command
		protected internal override void push(Command cmd)
		{
			com.quavavio.starteam.vts.pickle.StDependency d = new com.quavavio.starteam.vts.pickle.StDependency();
			// The fields are sent through StDependency.writeGuts, so their layout follows that
			// class and not the order of these assignments.
			d.m_taskID = m_dependency.getTaskID();
			d.m_predecessorID = m_dependency.getPredecessorID();
			d.m_lagTime = m_dependency.getLagTime();
			d.m_typeCode = m_dependency.getPredecessorType();
			d.m_objectID = -1; // W&R Task Dependencies are only identified by their index in the task
			
			d.writeGuts(cmd);
		}

		// Command
		protected internal override void pop(Command cmd)
		{
			// The server answers with the new object's ID, which getID() returns. It stays 0 until
			// pop() has run.
			this.m_ID = cmd.readInt();
		}

		// CommandMacro
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}

		private static CommandRoute m_route = new CommandRoute(
			new short[] { CommandCodes.Method.CMD_CL_TASK_ADD_DEPENDENCY,
				CommandCodes.Response.RSP_SV_OBJECT_ID });
	}
}
