/*
 * Sends one task dependency to the server and marks it clean once the reply arrives. push copies
 * the task ID, predecessor ID, lag time, predecessor type and object ID into an StDependency and
 * writes it out; pop reads nothing from the reply.
 */
using com.ms.vjsharp.cor;
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;

namespace com.quavavio.starteam
{
	
	
	[JavaFlags(32)]
	internal class CmdUpdateTaskDependency : CommandMacro
	{
		private TaskDependency m_dependency;
		
		[JavaFlags(26)]
		private static CommandRoute m_route;
		
		public CmdUpdateTaskDependency(TaskDependency dependency)
		{
			this.m_dependency = dependency;
		}
		
		[JavaFlags(4)]
		protected internal override bool isRetrySupported()
		{
			return true;
		}
		
		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void push(Command cmd)
		{
			StDependency dependency = new StDependency();
			dependency.m_taskID = this.m_dependency.getTaskID();
			dependency.m_predecessorID = this.m_dependency.getPredecessorID();
			dependency.m_lagTime = this.m_dependency.getLagTime();
			dependency.m_typeCode = this.m_dependency.getPredecessorType();
			// The ID property must hold a java.lang.Integer; any other value fails the cast.
			dependency.m_objectID = ((java.lang.Integer) this.m_dependency.get("ID")).intValue();
			
			dependency.writeGuts(cmd);
		}
		
		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void pop(Command cmd)
		{
			this.m_dependency.markClean();
		}
		
		[JavaFlags(4)]
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}
	}
}
