/*
 * Reports the event queue on which a marshaler receives its events.
 */
namespace com.quavavio.starteam
{
    public interface MPXEventMarshaler
    {
        MPXEventQueue getEventQueue();
    }
}
