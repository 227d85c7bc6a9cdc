/*
 * Checked exception, derived from java.lang.Exception, that carries only a message.
 */
namespace com.quavavio.starteam {
	public class DuplicateServerListEntryException : java.lang.Exception {
		public DuplicateServerListEntryException(string message) : base(message) {
		}
	}
}
