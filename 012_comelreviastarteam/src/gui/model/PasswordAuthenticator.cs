/*
 * Produces a PasswordAuthentication object for a given PasswordAuthenticatorContext argument.
 */
namespace com.elrevia.starteam.gui.model {
	public interface PasswordAuthenticator {
		PasswordAuthentication getPasswordAuthentication(PasswordAuthenticatorContext context);
	}
}
