namespace com.elrevia.starteam.gui.model {
	using View = com.quavavio.starteam.View;
	/// <summary>
	/// Denotes an object that has a view and has access to information about the
	/// associated process items in that context.
	/// 
	/// @version 1.0
	/// @since Beta 3
	///  </summary>
	public interface IViewContext {
		View getView();

		/// <summary>
		/// Called when the process items associated this view context have changed
		/// because of a remote event related to the item (i.e. labels have changed,
		/// or someone associated/deassociated an issue to a TopLevelList element, etc.)
		/// </summary>
		void notifyProcessItemChanged();
	}
}
