/*
 * Registers folder-content-event marshalers and removes them again from this event source.
 */
namespace com.quavavio.starteam
{
    internal interface MPXFolderContentEvent_Source
    {
        void addMPXFolderContentEventMarshaler(MPXFolderContentEvent_Marshaler m);
        void removeMPXFolderContentEventMarshaler(MPXFolderContentEvent_Marshaler m);
    }
}
