/*
 * Supplies the selected links as an array, plus a call to refresh.
 */
namespace com.elrevia.starteam.gui.model {
	using Link = com.quavavio.starteam.Link;
	public interface ILinkContainer {
		Link[] getSelectedLinks();
		void refresh();
	}
}
