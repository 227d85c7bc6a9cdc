/*
 * Registers notify-event marshalers and removes them again from this source.
 */
namespace com.quavavio.starteam
{
    internal interface MPXNotifyEvent_Source
    {
        void addMPXNotifyEventMarshaler(MPXNotifyEvent_Marshaler m);
        void removeMPXNotifyEventMarshaler(MPXNotifyEvent_Marshaler m);
    }
}
