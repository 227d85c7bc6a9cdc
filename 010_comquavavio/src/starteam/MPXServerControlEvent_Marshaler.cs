/*
 * Receives server-control events on the queue that the marshaler reports.
 */
namespace com.quavavio.starteam
{
    public interface MPXServerControlEvent_Marshaler : MPXEventMarshaler
    {
        void handleMPXServerControlEvent(MPXServerControlEvent e);
    }
}
