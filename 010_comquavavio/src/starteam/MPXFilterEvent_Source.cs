/*
 * Registers filter-event marshalers and removes them again from this source.
 */
namespace com.quavavio.starteam
{
    internal interface MPXFilterEvent_Source
    {
        void addMPXFilterEventMarshaler(MPXFilterEvent_Marshaler m);
        void removeMPXFilterEventMarshaler(MPXFilterEvent_Marshaler m);
    }
}
