/*
 * Receives folder-content events on the queue that the marshaler reports.
 */
namespace com.quavavio.starteam
{
    public interface MPXFolderContentEvent_Marshaler : MPXEventMarshaler
    {
        void handleMPXFolderContentEvent(MPXFolderContentEvent e);
    }
}
