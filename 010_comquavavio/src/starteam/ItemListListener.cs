namespace com.quavavio.starteam
{
    /// <summary>
    /// Notified when the contents of an item list change.
    /// </summary>
    public interface ItemListListener : java.util.EventListener
    {
        void itemsChanged(ItemListEvent e);
    }
}
