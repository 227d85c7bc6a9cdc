namespace com.quavavio.starteam.gui.basic {
	using Item = com.quavavio.starteam.Item;
	/// <summary>
	/// This exception is thrown if we can't edit an item due to it being checked out by someone else
	/// inside of the event handlers for SDK events, namely EVENT_ITEM_FETCH, EVENT_ITEM_UPDATE, and
	/// EVENT_ITEM_REMOTE_UPDATE.  This exception should typically never by thrown manually by client
	/// code.  Instead, it is thrown by code inside StarTeam.  There is a hook in the Client to handle
	/// this exception whenever it occurs and notify the user of it since it should only ever occur in a client
	/// context.
	/// </summary>
	public class CannotEditItemException : java.lang.Exception {
		/// <summary>
		/// Holds the text "null", used when a missing value has to be shown as text.
		/// </summary>
		private const string NULL = "null";

		/// <summary>
		/// The message names the item, or "null" when there is none.
		/// </summary>
		public CannotEditItemException(Item item) : base("Cannot edit item: " + (item == null ? NULL : item.ToString()))
		{
		}
	}
}
