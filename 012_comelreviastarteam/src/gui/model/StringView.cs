/*
 * Maps an arbitrary object to a string through its single getText method.
 */
namespace com.elrevia.starteam.gui.model {
	public interface StringView {
		string getText(object o);
	}
}
