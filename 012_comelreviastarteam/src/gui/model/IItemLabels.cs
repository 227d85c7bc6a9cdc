/*
 * Supplies an item, its selected revisions and labels, and a call signalling structural change.
 */
namespace com.elrevia.starteam.gui.model {
	using Item = com.quavavio.starteam.Item;
	using Items = com.quavavio.starteam.Items;
	using Label = com.quavavio.starteam.Label;
	public interface IItemLabels {
		Item getItem();
		Items getSelectedRevisions();
		Label[] getSelectedLabels();
		void structureChanged();
	}
}
