/*
 * Exposes an item type, view, folder and filter, plus two flags: full scope and list component.
 */
namespace com.elrevia.starteam.gui.model {
	using Filter = com.quavavio.starteam.Filter;
	using Folder = com.quavavio.starteam.Folder;
	using Type = com.quavavio.starteam.Type;
	using View = com.quavavio.starteam.View;
	public interface ShortcutContainer {
		Type getType();
		View getView();
		Folder getFolder();
		bool isFullScope();
		bool isListComponent();
		Filter getFilter();
	}
}
