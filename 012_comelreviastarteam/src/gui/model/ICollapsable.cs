/*
 * Pair of calls, expandAll and collapseAll, taking no arguments and returning nothing.
 */
namespace com.elrevia.starteam.gui.model {
	public interface ICollapsable {
		void expandAll();
		void collapseAll();
	}
}
