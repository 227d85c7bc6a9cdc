namespace com.quavavio.starteam
{
    /// <summary>
    /// Delivers label events, with the cache's decoded data, on the marshaler's own event queue.
    /// </summary>
    public interface MPXLabelEvent_Marshaler : MPXEventMarshaler
    {
        void handleMPXLabelEvent(MPXObjectEvent e, Label_Data data);
    }
}
