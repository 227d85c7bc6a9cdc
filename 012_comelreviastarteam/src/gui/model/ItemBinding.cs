namespace com.elrevia.starteam.gui.model {
	using Item = com.quavavio.starteam.Item;
	/// <summary>
	/// Creates a bind between two objects.
	/// @version 1.0
	///  </summary>
	public interface ItemBinding {
		string getPropertyName();
		/// <summary>
		/// Copies the UI value into the item; the result tells whether it was copied.
		/// </summary>
		bool updateItem(Item item);
		void updateUI(Item item);
		/// <summary>
		/// Whether the UI value matches the item's value.
		/// </summary>
		bool same(Item item);
		void enableUI(bool enabled);
	}
}
