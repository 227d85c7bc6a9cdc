/*
 * Registers user-event marshalers and removes them again.
 */
namespace com.quavavio.starteam
{
    internal interface MPXUserEvent_Source
    {
        void addMPXUserEventMarshaler(MPXUserEvent_Marshaler m);
        void removeMPXUserEventMarshaler(MPXUserEvent_Marshaler m);
    }
}
