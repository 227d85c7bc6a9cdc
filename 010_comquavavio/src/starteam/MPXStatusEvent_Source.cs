/*
 * Registers status-event marshalers and removes them again from this source.
 */
namespace com.quavavio.starteam
{
    internal interface MPXStatusEvent_Source
    {
        void addMPXStatusEventMarshaler(MPXStatusEvent_Marshaler m);
        void removeMPXStatusEventMarshaler(MPXStatusEvent_Marshaler m);
    }
}
