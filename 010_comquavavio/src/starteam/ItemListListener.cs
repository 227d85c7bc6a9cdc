namespace com.quavavio.starteam
{
    /// <summary>
    /// Notified when the contents of an item list change.
    /// </summary>
    public interface ItemListListener : IItemListener
    {
        void itemsChanged(ItemListEvent e);
    }
}
