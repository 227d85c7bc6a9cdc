/*
 * Receives class events on the queue that the marshaler reports.
 */
namespace com.quavavio.starteam
{
    public interface MPXClassEvent_Marshaler : MPXEventMarshaler
    {
        void handleMPXClassEvent(MPXClassEvent e);
    }
}
