/*
 * Receives query events on the queue that the marshaler reports.
 */
namespace com.quavavio.starteam
{
    public interface MPXQueryEvent_Marshaler : MPXEventMarshaler
    {
        void handleMPXQueryEvent(MPXQueryEvent e);
    }
}
