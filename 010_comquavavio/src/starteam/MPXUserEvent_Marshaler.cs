namespace com.quavavio.starteam
{
    /// <summary>
    /// Delivers user events, with the cache's decoded data, on the marshaler's own event queue.
    /// </summary>
    public interface MPXUserEvent_Marshaler : MPXEventMarshaler
    {
        void handleMPXUserEvent(MPXObjectEvent e, User_Data data);
    }
}
