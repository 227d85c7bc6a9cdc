/*
 * Receives notify events on the queue that the marshaler reports.
 */
namespace com.quavavio.starteam
{
    public interface MPXNotifyEvent_Marshaler : MPXEventMarshaler
    {
        void handleMPXNotifyEvent(MPXNotifyEvent e);
    }
}
