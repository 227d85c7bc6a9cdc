namespace com.quavavio.starteam
{
    /// <summary>
    /// Notified when a project is added, changed or deleted on the server.
    /// </summary>
    public interface ProjectListener : java.util.EventListener
    {
        void projectAdded(ProjectEvent e);
        void projectChanged(ProjectEvent e);
        void projectDeleted(ProjectEvent e);
    }
}
