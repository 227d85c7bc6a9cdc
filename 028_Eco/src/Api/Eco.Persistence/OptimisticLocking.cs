using System;
using Eco.DataRepresentation;
using Eco.Exceptions;

namespace Eco.Persistence
{
	/// <summary>
	/// The optimistic locks of an update: for each object, the member values (and timestamp) this
	/// space read. The update is written only if the store still holds them.
	/// </summary>
	[Serializable]
	public class OptimisticLockingPrecondition : UpdatePrecondition
	{
		private readonly Datablock m_Datablock = new Datablock();

		public Datablock Datablock
		{
			get { return m_Datablock; }
		}

		public bool HasOptimisticLocks
		{
			get { return m_Datablock.Count > 0; }
		}
	}

	/// <summary>The outcome of an optimistically locked update: the stored contents of the objects whose locks failed.</summary>
	[Serializable]
	public class OptimisticLockingResult : UpdateResult
	{
		private readonly Datablock m_Conflicts = new Datablock();

		public Datablock Conflicts
		{
			get { return m_Conflicts; }
		}

		/// <summary>Failed when a conflict was found (or when set so).</summary>
		public override bool Failed
		{
			get { return base.Failed || m_Conflicts.Count > 0; }
			set { base.Failed = value; }
		}
	}

	/// <summary>An update was refused because another space changed or deleted objects it locked.</summary>
	[Serializable]
	public class OptimisticLockException : EcoException
	{
		public OptimisticLockException() : base("Optimistic locking failed")
		{
		}

		public OptimisticLockException(string message) : base(message)
		{
		}
	}
}
