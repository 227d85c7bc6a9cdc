namespace com.quavavio.starteam
{
    /// <summary>
    /// Delivers project events, with the cache's decoded data, on the marshaler's own event queue.
    /// </summary>
    public interface MPXProjectEvent_Marshaler : MPXEventMarshaler
    {
        void handleMPXProjectEvent(MPXObjectEvent e, TypedResource_Data data);
    }
}
