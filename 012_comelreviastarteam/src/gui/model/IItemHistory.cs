namespace com.elrevia.starteam.gui.model {
	using Item = com.quavavio.starteam.Item;
	using Items = com.quavavio.starteam.Items;
	/// <summary>
	/// Manages a history of items (New, Old1, Old2 ... Old(N)) and current
	/// item selection.
	///  </summary>
	public interface IItemHistory : ItemContainer {
		/// <summary>
		/// The item whose history this is.
		/// </summary>
		Item getSourceItem();
		Items getItemHistory();
		void dataChanged();
	}
}
