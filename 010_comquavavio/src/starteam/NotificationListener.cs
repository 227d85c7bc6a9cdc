namespace com.quavavio.starteam
{
    /// <summary>
    /// Notified of an MPX update notification.
    /// </summary>
    public interface NotificationListener : java.util.EventListener
    {
        void notify(NotificationEvent e);
    }
}
