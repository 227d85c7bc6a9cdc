/*
 * Accepts one event at a time for dispatch.
 */
namespace com.quavavio.starteam
{
    internal interface MPXEventDispatcher
    {
        void dispatchMPXEvent(MPXEvent @event);
    }
}
