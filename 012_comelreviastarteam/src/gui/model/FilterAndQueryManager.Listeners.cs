namespace com.elrevia.starteam.gui.model {
	public partial class FilterAndQueryManager {
		/// <summary>
		/// Tells each listener that the filters or queries changed.
		/// </summary>
		private void fireChanged() {
			for (int i = 0; i < m_listeners.size(); i++)
				((FilterAndQueryManagerListener) m_listeners.get(i)).changed(this);
		}
	}
}
