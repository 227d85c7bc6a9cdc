namespace com.quavavio.starteam
{
    /// <summary>
    /// Delivers view events, with the cache's decoded data, on the marshaler's own event queue.
    /// </summary>
    public interface MPXViewEvent_Marshaler : MPXEventMarshaler
    {
        void handleMPXViewEvent(MPXObjectEvent e, TypedResource_Data data);
    }
}
