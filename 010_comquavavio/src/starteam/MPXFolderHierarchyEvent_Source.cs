/*
 * Registers folder-hierarchy-event marshalers and removes them again from the source that sends
 * them.
 */
namespace com.quavavio.starteam
{
    internal interface MPXFolderHierarchyEvent_Source
    {
        void addMPXFolderHierarchyEventMarshaler(MPXFolderHierarchyEvent_Marshaler m);
        void removeMPXFolderHierarchyEventMarshaler(MPXFolderHierarchyEvent_Marshaler m);
    }
}
