/*
 * Receives filter events on the queue that the marshaler reports.
 */
namespace com.quavavio.starteam
{
    public interface MPXFilterEvent_Marshaler : MPXEventMarshaler
    {
        void handleMPXFilterEvent(MPXFilterEvent e);
    }
}
