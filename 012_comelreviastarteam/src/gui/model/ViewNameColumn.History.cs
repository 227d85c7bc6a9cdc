namespace com.elrevia.starteam.gui.model
{
	public partial class ViewNameColumn
	{
		/// <summary>
		/// The item's property that holds the ID of the view a revision was made in, if its type
		/// has one.
		/// </summary>
		private static com.quavavio.starteam.Property getViewIDProperty(com.quavavio.starteam.Item item)
		{
			return item.getType().propertyForName(item.getPropertyNames().VIEW_ID);
		}
	}
}
