/*
 * Compares scopes with each other and decides whether an item's event applies.
 */
namespace com.quavavio.starteam
{
    internal interface ItemEventScope
    {
        bool isEqualTo(ItemEventScope scope);
        bool isMyEvent(Folder parent, Item item);
    }
}
