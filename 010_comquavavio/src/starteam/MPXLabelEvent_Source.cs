/*
 * Registers label-event marshalers and removes them again; Label_Cache implements this.
 */
namespace com.quavavio.starteam
{
    internal interface MPXLabelEvent_Source
    {
        void addMPXLabelEventMarshaler(MPXLabelEvent_Marshaler m);
        void removeMPXLabelEventMarshaler(MPXLabelEvent_Marshaler m);
    }
}
