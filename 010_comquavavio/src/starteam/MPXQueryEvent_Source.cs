/*
 * Registers query-event marshalers and removes them again.
 */
namespace com.quavavio.starteam
{
    internal interface MPXQueryEvent_Source
    {
        void addMPXQueryEventMarshaler(MPXQueryEvent_Marshaler m);
        void removeMPXQueryEventMarshaler(MPXQueryEvent_Marshaler m);
    }
}
