namespace com.elrevia.starteam.gui.model {
	/// <summary>
	/// Determines whether a widget that contains other widgets and
	/// an OK button needs to enable or disable the OK button.
	/// 
	/// IsOKEnabled returns true if the pertinent information has been
	/// entered.  This information is implementation dependent.
	///  </summary>
	public interface OkEnabler {
		void addOkEnablerListener(OkEnablerListener l);
		void removeOkEnablerListener(OkEnablerListener l);
	}
}
