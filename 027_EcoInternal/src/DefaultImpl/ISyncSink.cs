using Eco.DataRepresentation;
using Eco.Persistence;

namespace Eco.Internal.DefaultImpl
{
	/// <summary>
	/// What a persistence mapper tells the synchronisation of several spaces after it wrote a
	/// commit: the new values and the values before. Submit is called while the sink's SyncRoot
	/// is locked.
	/// </summary>
	public interface ISyncSink
	{
		object SyncRoot { get; }

		/// <summary>Takes the commit and gives the version it becomes.</summary>
		SyncVersion Submit(CommitBlock commitBlock);
	}

	/// <summary>One commit: the objects as written (Changes) and as they were before (OldValues).</summary>
	public class CommitBlock
	{
		private readonly Datablock m_Changes;
		private readonly Datablock m_OldValues;

		public CommitBlock(Datablock changes, Datablock oldValues)
		{
			m_Changes = changes;
			m_OldValues = oldValues ?? new Datablock();
		}

		public Datablock Changes
		{
			get { return m_Changes; }
		}

		public Datablock OldValues
		{
			get { return m_OldValues; }
		}
	}
}
