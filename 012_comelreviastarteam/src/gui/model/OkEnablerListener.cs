/*
 * Receives a bool telling whether an OK button should be enabled.
 */
namespace com.elrevia.starteam.gui.model {
	public interface OkEnablerListener {
		void setOKEnabled(bool enable);
	}
}
