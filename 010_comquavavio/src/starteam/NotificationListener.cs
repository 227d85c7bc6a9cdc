namespace com.quavavio.starteam
{
    /// <summary>
    /// Notified of an MPX update notification.
    /// </summary>
    public interface NotificationListener : IItemListener
    {
        void notify(NotificationEvent e);
    }
}
