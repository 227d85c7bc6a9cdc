/*
 * Exposes the current Filter and grouping, with calls to signal, reset or save filter changes.
 */
namespace com.elrevia.starteam.gui.model {
	using Filter = com.quavavio.starteam.Filter;
	public interface IFilteredItems {
		Filter getFilter();
		void filterChanged();
		GroupNode[] getCurrentGrouping();
		void resetCurrentFilter();
		void saveCurrentFilter();
	}
}
