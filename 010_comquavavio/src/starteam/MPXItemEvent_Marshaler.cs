namespace com.quavavio.starteam
{
    /// <summary>
    /// Delivers item events, with the cache's decoded data, on the marshaler's own event queue.
    /// </summary>
    public interface MPXItemEvent_Marshaler : MPXEventMarshaler
    {
        void handleMPXItemEvent(int itemID, Item_Data data);
    }
}
