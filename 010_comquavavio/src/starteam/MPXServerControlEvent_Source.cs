/*
 * Registers server-control-event marshalers and removes them again from the source that sends
 * them.
 */
namespace com.quavavio.starteam
{
    internal interface MPXServerControlEvent_Source
    {
        void addMPXServerControlEventMarshaler(MPXServerControlEvent_Marshaler m);
        void removeMPXServerControlEventMarshaler(MPXServerControlEvent_Marshaler m);
    }
}
