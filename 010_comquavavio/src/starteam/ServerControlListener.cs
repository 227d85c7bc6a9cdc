/*
 * Receives notice when a server stops and when it starts.
 */
namespace com.quavavio.starteam
{
    public interface ServerControlListener : java.util.EventListener
    {
        void serverStopped(ServerControlEvent e);
        void serverStarted(ServerControlEvent e);
    }
}
