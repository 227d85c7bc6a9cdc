namespace com.elrevia.starteam.gui.model {
	using Folder = com.quavavio.starteam.Folder;
	using Items = com.quavavio.starteam.Items;
	using Type = com.quavavio.starteam.Type;
	/// <summary>
	/// @version 1.0
	/// @since Beta 3
	///  </summary>
	public interface INewItemContext {
		Folder getFolder();
		/// <summary>
		/// The item type to create inside the folder.
		/// </summary>
		Type getType();

		/// <summary>
		/// Called when the new item context has created new items, and desires that the owner
		/// of the context refresh or otherwise update the view with the new items
		/// </summary>
		void itemsAdded(Items items);
	}
}
