/*
 * Lets a component hand out a FindContext through a single getter.
 */
namespace com.elrevia.starteam.gui.model {
	public interface ISearchable {
		FindContext getFindContext();
	}
}
