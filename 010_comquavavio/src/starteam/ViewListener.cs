namespace com.quavavio.starteam
{
    /// <summary>
    /// Notified when a view is added, changed or deleted.
    /// </summary>
    public interface ViewListener : java.util.EventListener
    {
        void viewAdded(ViewEvent e);
        void viewChanged(ViewEvent e);
        void viewDeleted(ViewEvent e);
    }
}
