namespace com.quavavio.starteam
{
    /// <summary>
    /// Notified when an item is added, moved, changed or removed.
    /// </summary>
    public interface ItemListener : IItemListener
    {
        void itemAdded(ItemEvent e);
        void itemMoved(ItemEvent e);
        void itemChanged(ItemEvent e);
        void itemRemoved(ItemEvent e);
    }
}
