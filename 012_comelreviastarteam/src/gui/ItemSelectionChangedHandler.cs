/*
 * Delegate signature for item-selection-changed events: sender plus event arguments.
 */
namespace com.elrevia.starteam.gui {
	public delegate void ItemSelectionChangedHandler(object source, ItemSelectionChangedEventArgs e);
}
