namespace com.elrevia.starteam.gui.model
{
    public partial class PropertyColumn
    {
        /// <summary>
        /// Unread items are shown in bold.
        /// </summary>
        private static bool isUnReadStatus(com.quavavio.starteam.Item item)
        {
            return item.getReadStatus() == item.getServer().getPropertyEnums().READ_STATUS_UNREAD;
        }
    }
}
