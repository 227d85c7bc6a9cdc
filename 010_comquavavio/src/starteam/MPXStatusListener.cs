/*
 * Receives status events through five callbacks: enabled, disabled, offline, online and exception.
 */
namespace com.quavavio.starteam
{
    public interface MPXStatusListener : java.util.EventListener
    {
        void enabled(MPXStatusEvent e);
        void disabled(MPXStatusEvent e);
        void offline(MPXStatusEvent e);
        void online(MPXStatusEvent e);
        void exception(MPXStatusEvent e);
    }
}
