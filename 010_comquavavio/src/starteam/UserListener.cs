namespace com.quavavio.starteam
{
    /// <summary>
    /// Notified when a user is added, changed or deleted.
    /// </summary>
    public interface UserListener : java.util.EventListener
    {
        void userAdded(UserEvent e);
        void userChanged(UserEvent e);
        void userDeleted(UserEvent e);
    }
}
