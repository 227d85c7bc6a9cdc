// Fields of the partial classes in Task.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	public partial class Task
	{
		/// <summary>Work records (WorkRecord) of this task, and those added or deleted since the last update.</summary>
		private java.util.Vector m_records;
		private java.util.Vector m_newRecords;
		private java.util.Vector m_deletedRecords;
		private bool m_cachedWorkRecords;
		/// <summary>Dependencies (TaskDependency) on predecessors and successors, and those added or deleted since the last update.</summary>
		private java.util.Vector m_predecessorLinks;
		private java.util.Vector m_successorLinks;
		private java.util.Vector m_newPredecessorLinks;
		private java.util.Vector m_deletedPredecessorLinks;
		private bool m_cachedDependencyLinks;
	}
}
