/*
 * Control bound to one option key whose string value can be read, set, and focused.
 */
namespace com.elrevia.starteam.gui.model {
	public interface PersonalOptionControl {
		string getOptionKey();
		string getOptionValue();
		void setOptionValue(string val);
		void requestFocus();
	}
}
