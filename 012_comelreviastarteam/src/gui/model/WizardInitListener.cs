/*
 * Single callback, initialize, receiving the source object that triggers it.
 */
namespace com.elrevia.starteam.gui.model {
	public interface WizardInitListener {
		void initialize(object source);
	}
}
