using System;

namespace Eco.Persistence
{
	/// <summary>What must hold in the store for an update to be written (e.g. optimistic locks).</summary>
	[Serializable]
	public abstract class UpdatePrecondition
	{
	}

	/// <summary>The outcome of an update: whether it failed because its precondition did not hold.</summary>
	[Serializable]
	public class UpdateResult
	{
		private bool m_Failed;

		public UpdateResult()
		{
		}

		public UpdateResult(bool failed)
		{
			m_Failed = failed;
		}

		public virtual bool Failed
		{
			get { return m_Failed; }
			set { m_Failed = value; }
		}
	}
}
