namespace com.quavavio.starteam
{
    /// <summary>
    /// Notified when a label is added, changed or deleted.
    /// </summary>
    public interface LabelListener : java.util.EventListener
    {
        void labelAdded(LabelEvent e);
        void labelChanged(LabelEvent e);
        void labelDeleted(LabelEvent e);
    }
}
