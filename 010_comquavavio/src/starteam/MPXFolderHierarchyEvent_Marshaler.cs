/*
 * Receives folder-hierarchy events on the queue that the marshaler reports.
 */
namespace com.quavavio.starteam
{
    public interface MPXFolderHierarchyEvent_Marshaler : MPXEventMarshaler
    {
        void handleMPXFolderHierarchyEvent(MPXFolderHierarchyEvent e);
    }
}
