/*
 * Takes a snapshot of a checkout context. The constructor reads each of the twelve settings from
 * the given context once and stores it in a field, and each getter returns its stored value. The
 * getters never call back into the source context, so later answers from it are not reflected
 * here.
 */
namespace com.elrevia.starteam.gui.model.action
{
	using com.quavavio.starteam;

	public class CachedCheckoutContext : CheckoutContext
	{
		private bool m_force;

		private ViewConfiguration m_config;

		private int m_lockStatus;

		private java.io.File m_alt;

		private bool m_updateStatus;

		private bool m_ts;

		private string m_eol;

		private bool m_markUnlockedFilesRO;

		private string m_mergeEnc;

		private bool m_mergeEncodingPrompt;

		private string m_fileEncoding;

		private bool m_showStats;

		/// <summary>
		/// The context must be non-null, because every one of its getters is called here. The
		/// snapshot reflects the context as it stood at construction time.
		/// </summary>
		public CachedCheckoutContext(CheckoutContext context)
		{
			m_force = context
				.isForceCheckout();
			m_config = context.getViewConfiguration();
			m_lockStatus = context.getLockStatus();
			m_alt = context.getAlternateLocation();
			m_updateStatus = context.getUpdateStatus();
			m_ts = context.getTimeStampNow();
			m_eol = context.getEOL();
			m_markUnlockedFilesRO = context.getMarkUnlockedFilesReadOnly();
			m_mergeEnc = context.getDefaultMergeEncoding();
			m_mergeEncodingPrompt = context.getPromptForMergeEncoding();
			m_fileEncoding = context.getFileEncoding();
			m_showStats = context.showStatistics();
		}

		public virtual bool isForceCheckout()
		{
			return m_force;
		}

		public virtual ViewConfiguration getViewConfiguration()
		{
			return m_config;
		}

		public virtual int getLockStatus()
		{
			return m_lockStatus;
		}

		public virtual java.io.File getAlternateLocation()
		{
			return m_alt;
		}

		public virtual bool getUpdateStatus()
		{
			return m_updateStatus;
		}

		public virtual bool getTimeStampNow()
		{
			return m_ts;
		}

		public virtual string getEOL()
		{
			return m_eol;
		}

		public virtual bool getMarkUnlockedFilesReadOnly()
		{
			return m_markUnlockedFilesRO;
		}

		public virtual string getDefaultMergeEncoding()
		{
			return m_mergeEnc;
		}

		public virtual bool getPromptForMergeEncoding()
		{
			return m_mergeEncodingPrompt;
		}

		public virtual string getFileEncoding()
		{
			return m_fileEncoding;
		}

		public virtual bool showStatistics()
		{
			return m_showStats;
		}
	}
}
