/*
 * Registers view-event marshalers and removes them again.
 */
namespace com.quavavio.starteam
{
    internal interface MPXViewEvent_Source
    {
        void addMPXViewEventMarshaler(MPXViewEvent_Marshaler m);
        void removeMPXViewEventMarshaler(MPXViewEvent_Marshaler m);
    }
}
