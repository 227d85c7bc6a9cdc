/*
 * Registers class-event marshalers and removes them again.
 */
namespace com.quavavio.starteam
{
    internal interface MPXClassEvent_Source
    {
        void addMPXClassEventMarshaler(MPXClassEvent_Marshaler m);
        void removeMPXClassEventMarshaler(MPXClassEvent_Marshaler m);
    }
}
