using SystemRevisionNumbers = com.quavavio.starteam.vts.comm.SystemRevisionNumbers;

namespace com.quavavio.starteam
{
	/// <summary>
	/// Which optional features the connected server has, decided from its revision level and its
	/// command API revision when the connection opens. The has/is methods answer; the verifyHas
	/// methods throw a ServerException naming the missing feature.
	/// </summary>
	public class SupportedFeatures
	{
		// Label locking is on the wire from revision 55 (see Label_Data.readGuts).
		private const short REV_LABEL_LOCKING = 55;
		// Features first found on 5.3 servers (revision 100, any command API revision).
		private const string API_ANY = "1";

		/// <summary>
		/// The three fields are set only in the constructor, so every answer stays fixed for the
		/// object's life.
		/// </summary>
		private short m_revisionLevel;
		private string m_commandAPIRevision;
		private string m_serverBuild;

		internal SupportedFeatures(short revisionLevel, string commandAPIRevision, string serverBuild)
		{
			m_revisionLevel = revisionLevel;
			// A null API revision is stored as an empty string, so equalOrGreater never receives
			// null.
			m_commandAPIRevision = commandAPIRevision == null ? "" : commandAPIRevision;
			m_serverBuild = serverBuild;
		}

		private bool atLeast(short revisionLevel)
		{
			// Compares only the revision level; the command API revision plays no part.
			return m_revisionLevel >= revisionLevel;
		}

		private bool atLeast(short revisionLevel, string dotRevision)
		{
			return SystemRevisionNumbers.equalOrGreater(m_revisionLevel, m_commandAPIRevision, revisionLevel, dotRevision);
		}

		private bool is53()
		{
			// All the 5.3 features go through this one test, so they are either all on or all off.
			return atLeast(SystemRevisionNumbers.REV_FORWARD_COMPATIBILITY, API_ANY);
		}

		public virtual bool hasLabelLocking()
		{
			return atLeast(REV_LABEL_LOCKING);
		}

		public virtual bool hasServerShutdown()
		{
			return atLeast(SystemRevisionNumbers.REV_SHUTDOWN_SUPPORTED);
		}

		public virtual bool hasServerLockStatus()
		{
			return atLeast(SystemRevisionNumbers.REV_GET_SERVER_LOCK);
		}

		public virtual bool hasServerExclusiveLock()
		{
			// This shares its threshold with hasServerLockStatus, so both are always true or false
			// together.
			return atLeast(SystemRevisionNumbers.REV_GET_SERVER_LOCK);
		}

		public virtual bool hasReconnect()
		{
			return atLeast(SystemRevisionNumbers.REV_FIRST_5_2_BUILD);
		}

		public virtual bool supportsConcurrentLicensing()
		{
			return atLeast(SystemRevisionNumbers.REV_CONCURRENT_LICENSES_SUPPORTED);
		}

		public virtual bool hasServerCommandStats()
		{
			return is53();
		}

		public virtual bool hasMergeService()
		{
			return is53();
		}

		public virtual bool hasLabelCopy()
		{
			return is53();
		}

		public virtual bool hasNativeIIVault()
		{
			return is53();
		}

		public virtual bool isServerLocalized()
		{
			return is53();
		}

		public virtual bool hasNewAuditProperties()
		{
			return is53();
		}

		public virtual bool hasGroupMembers()
		{
			return is53();
		}

		public virtual bool hasFileExecutablePermission()
		{
			return is53();
		}

		public virtual bool hasCustomTranslations()
		{
			return is53();
		}

		public virtual bool hasSecureDirectoryService()
		{
			return is53();
		}

		public virtual bool hasNOTQueryOperator()
		{
			return is53();
		}

		/// <summary>
		/// Throws the error a server without the feature would give; the message is the text of
		/// the given resource key.
		/// </summary>
		public virtual void throwUnsupportedException(string resID)
		{
			// A null build is reported as an empty string. The message is looked up at throw time
			// from the resource key.
			throw new ServerException("SupportedFeatures", m_serverBuild == null ? "" : m_serverBuild, -1, Res.getString(resID), false, 0.0, -1, null);
		}

		public virtual void verifyHasLabelLocking()
		{
			if (!hasLabelLocking())
				throwUnsupportedException("SERVER_NO_LABEL_LOCKING");
		}

		public virtual void verifyHasServerShutdown()
		{
			if (!hasServerShutdown())
				throwUnsupportedException("SERVER_NO_SHUTDOWN");
		}

		public virtual void verifyHasServerLockStatus()
		{
			if (!hasServerLockStatus())
				throwUnsupportedException("SERVER_NO_LOCK_STATUS");
		}

		public virtual void verifyHasServerExclusiveLock()
		{
			if (!hasServerExclusiveLock())
				throwUnsupportedException("SERVER_NO_EXCLUSIVE_LOCK");
		}

		public virtual void verifyHasReconnect()
		{
			if (!hasReconnect())
				throwUnsupportedException("SERVER_NO_RECONNECT");
		}

		public virtual void verifyHasConcurrentLicensing()
		{
			if (!supportsConcurrentLicensing())
				throwUnsupportedException("SERVER_NO_CONCURRENT_LICENSING");
		}

		public virtual void verifyHasServerCommandStats()
		{
			if (!hasServerCommandStats())
				throwUnsupportedException("SERVER_NO_COMMAND_STATS");
		}

		public virtual void verifyHasMergeService()
		{
			if (!hasMergeService())
				throwUnsupportedException(ResIDs.SERVER_NO_MERGE_SERVICE);
		}

		public virtual void verifyHasLabelCopy()
		{
			if (!hasLabelCopy())
				throwUnsupportedException("SERVER_NO_LABEL_COPY");
		}

		public virtual void verifyHasNOTQueryOperator()
		{
			if (!hasNOTQueryOperator())
				throwUnsupportedException("SERVER_NO_NOT_QUERY_OPERATOR");
		}
	}
}
