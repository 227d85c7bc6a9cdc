namespace com.elrevia.starteam.gui.model
{
	public partial class LinkSupport
	{
		/// <summary>
		/// Listeners are called in list order, and an exception from one stops the later ones from
		/// hearing.
		/// </summary>
		private void fireStarted(com.quavavio.starteam.Items old, com.quavavio.starteam.Items started)
		{
			for (int i = 0; i < m_listeners.size(); i++)
				((LinkSupportListener) m_listeners.get(i)).linksStarted(old, started);
		}

		private void fireCompleted()
		{
			for (int i = 0; i < m_listeners.size(); i++)
				((LinkSupportListener) m_listeners.get(i)).linksCompleted();
		}

		private void fireCanceled()
		{
			for (int i = 0; i < m_listeners.size(); i++)
				((LinkSupportListener) m_listeners.get(i)).linksCanceled();
		}
	}
}
