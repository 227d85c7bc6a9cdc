/*
 * Receives item added, changed and removed events that carry item IDs.
 */
namespace com.quavavio.starteam
{
    public interface ItemIDListener : IItemListener
    {
        void itemAdded(ItemIDEvent e);
        void itemChanged(ItemIDEvent e);
        void itemRemoved(ItemIDEvent e);
    }
}
