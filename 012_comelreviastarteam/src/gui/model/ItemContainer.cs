namespace com.elrevia.starteam.gui.model {
	using Item = com.quavavio.starteam.Item;
	using Items = com.quavavio.starteam.Items;
	using Type = com.quavavio.starteam.Type;
	/// <summary>
	/// Defines a component that contains items, which can be retrieved.
	/// @version 1.0
	/// @since Beta 3
	///  </summary>
	public interface ItemContainer {
		/// <summary>
		/// Select all of the items in this container
		/// </summary>
		void selectAll();

		/// <summary>
		/// Determine if this container will allow more
		/// than one item to be selected at once
		/// </summary>
		bool getAllowsMultiSelect();
		Items getSelectedItems();
		Items getAllItems();

		/// <summary>
		/// Called when one or more items matching the type
		/// of items contained by this container has had one
		/// or more of its relevant properties changed. The
		/// implementor is free to update all items
		/// </summary>
		void refreshProperties(Items items);
		/// <summary>
		/// Called when items leave or join the container, so the shown list can change to match.
		/// </summary>
		void itemsRemoved(Items items);
		void itemsAdded(Items items);

		/// <summary>
		/// Select the items in this container
		/// @since Beta 4
		///  </summary>
		void selectItems(Items items);
		/// <summary>
		/// Replaces the current selection with the given items.
		/// </summary>
		void setSelectedItems(Items items);

		/// <summary>
		/// Get the starteam item type of items managed by
		/// this component. 
		///  </summary>
		Type getItemType();
	}
}
