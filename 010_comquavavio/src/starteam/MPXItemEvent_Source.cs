/*
 * Registers item-event marshalers and removes them again.
 */
namespace com.quavavio.starteam
{
    internal interface MPXItemEvent_Source
    {
        void addMPXItemEventMarshaler(MPXItemEvent_Marshaler m);
        void removeMPXItemEventMarshaler(MPXItemEvent_Marshaler m);
    }
}
