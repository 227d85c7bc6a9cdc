/*
 * Returns a password string for a given MyUserAccount argument.
 */
namespace com.elrevia.starteam.gui.model {
	using MyUserAccount = com.quavavio.starteam.MyUserAccount;
	public interface PasswordChooser {
		string getPassword(MyUserAccount account);
	}
}
