using com.ms.vjsharp.lang;

namespace com.quavavio.starteam
{
	/// <summary>Result of a check-out operation.</summary>
	public class CheckOutResult : FileResult
	{
		/// <summary>
		/// A value of -1 means there was no exclusive locker before this check-out. 0 stands for
		/// MPX.
		/// </summary>
		private int m_exclusiveLockerID = -1;
		/// <summary>
		/// A value of -1 means the lock state did not change.
		/// </summary>
		private int m_myLockState = -1;

		/// <summary>Construct this result.</summary>
		internal CheckOutResult(Keyword[] keywords, int exclusiveLockerID, int myLockState) : base (keywords)
		{
			m_exclusiveLockerID = exclusiveLockerID;
			m_myLockState = myLockState;
		}

		/// <summary>Returns the ID of the User (or 0 for MPX) who exclusively
		/// locked this file before the operation, or -1 if there was no exclusive
		/// locker prior to this check-out operation.</summary>
		public virtual int getExclusiveLockerID()
		{
			return m_exclusiveLockerID;
		}

		/// <summary>Returns the lock state of the connection User before this
		/// check-out operation. Legal values are MATCH, MPX, ME_EXCLUSIVE, or -1
		/// meaning no change.</summary>
		public virtual int getMyLockState()
		{
			return m_myLockState;
		}
	}
}
