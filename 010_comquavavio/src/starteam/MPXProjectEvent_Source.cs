/*
 * Registers project-event marshalers and removes them again from this source.
 */
namespace com.quavavio.starteam
{
    internal interface MPXProjectEvent_Source
    {
        void addMPXProjectEventMarshaler(MPXProjectEvent_Marshaler m);
        void removeMPXProjectEventMarshaler(MPXProjectEvent_Marshaler m);
    }
}
